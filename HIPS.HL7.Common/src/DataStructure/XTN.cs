namespace HIPS.HL7.Common.DataStructure
{
    /// <summary>
    /// XTN, extended telecommunication number: a telephone number or email address and its use.
    /// </summary>
    public class XTN : HL7DataStructure
    {
        /// <summary>
        /// Gets or sets the telephone number (XTN-1), as the sender writes it.
        /// </summary>
        public string telephonenumber
        {
            get { return GetText(1); }
            set { SetText(1, value); }
        }

        /// <summary>
        /// Gets or sets the telecommunication use code (XTN-2, HL7 table 0201), for example PRN for
        /// the primary residence number.
        /// </summary>
        public string telecommunicationusecode
        {
            get { return GetText(2); }
            set { SetText(2, value); }
        }

        /// <summary>
        /// Gets or sets the email address (XTN-4).
        /// </summary>
        public string emailaddress
        {
            get { return GetText(4); }
            set { SetText(4, value); }
        }
    }
}
