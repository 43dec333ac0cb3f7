namespace HIPS.HL7.Common.DataStructure
{
    /// <summary>
    /// XCN, extended composite ID number and name for persons: a provider's identifier and name.
    /// </summary>
    public class XCN : HL7DataStructure
    {
        /// <summary>
        /// Gets or sets the ID number (XCN-1), the provider's identifier.
        /// </summary>
        public string IDnumber
        {
            get { return GetText(1); }
            set { SetText(1, value); }
        }

        /// <summary>
        /// Gets the family name (XCN-2).
        /// </summary>
        public FN familylastname
        {
            get { return Nested<FN>(2); }
        }

        /// <summary>
        /// Gets or sets the given name (XCN-3).
        /// </summary>
        public string givenname
        {
            get { return GetText(3); }
            set { SetText(3, value); }
        }

        /// <summary>
        /// Gets or sets the prefix (XCN-6), for example DR.
        /// </summary>
        public string prefix
        {
            get { return GetText(6); }
            set { SetText(6, value); }
        }

        /// <summary>
        /// Gets the assigning facility (XCN-14).
        /// </summary>
        public HD assigningfacility
        {
            get { return Nested<HD>(14); }
        }
    }
}
