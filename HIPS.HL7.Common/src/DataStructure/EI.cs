namespace HIPS.HL7.Common.DataStructure
{
    /// <summary>
    /// EI, entity identifier: an identifier such as an order number, given by an application.
    /// </summary>
    public class EI : HL7DataStructure
    {
        /// <summary>
        /// Gets or sets the entity identifier (EI-1).
        /// </summary>
        public string entityidentifier
        {
            get { return GetText(1); }
            set { SetText(1, value); }
        }
    }
}
