namespace HIPS.HL7.Common.DataStructure
{
    /// <summary>
    /// NDL, name with date and location: a person who acted at a time and place, such as the
    /// principal result interpreter of an observation request.
    /// </summary>
    public class NDL : HL7DataStructure
    {
        /// <summary>
        /// Gets the name (NDL-1).
        /// </summary>
        public CN name
        {
            get { return Nested<CN>(1); }
        }
    }
}
