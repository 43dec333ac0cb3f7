namespace HIPS.HL7.Common.DataStructure
{
    /// <summary>
    /// CX, extended composite ID with check digit: an identifier of a person or visit with the
    /// authority that assigned it.
    /// </summary>
    public class CX : HL7DataStructure
    {
        /// <summary>
        /// Gets or sets the ID (CX-1).
        /// </summary>
        public string ID
        {
            get { return GetText(1); }
            set { SetText(1, value); }
        }

        /// <summary>
        /// Gets the assigning authority (CX-4).
        /// </summary>
        public HD assigningauthority
        {
            get { return Nested<HD>(4); }
        }

        /// <summary>
        /// Gets or sets the identifier type code (CX-5, HL7 table 0203).
        /// </summary>
        public string identifiertypecode
        {
            get { return GetText(5); }
            set { SetText(5, value); }
        }
    }
}
