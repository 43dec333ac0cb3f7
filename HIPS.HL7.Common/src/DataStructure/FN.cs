namespace HIPS.HL7.Common.DataStructure
{
    /// <summary>
    /// FN, family name: the surname and its prefixes.
    /// </summary>
    public class FN : HL7DataStructure
    {
        /// <summary>
        /// Gets or sets the family name (FN-1), the surname.
        /// </summary>
        public string familyname
        {
            get { return GetText(1); }
            set { SetText(1, value); }
        }
    }
}
