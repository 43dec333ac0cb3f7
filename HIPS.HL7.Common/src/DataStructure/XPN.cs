namespace HIPS.HL7.Common.DataStructure
{
    /// <summary>
    /// XPN, extended person name: a person's name and the kind of name it is.
    /// </summary>
    public class XPN : HL7DataStructure
    {
        /// <summary>
        /// Gets the family name (XPN-1).
        /// </summary>
        public FN familyname
        {
            get { return Nested<FN>(1); }
        }

        /// <summary>
        /// Gets or sets the given name (XPN-2).
        /// </summary>
        public string givenname
        {
            get { return GetText(2); }
            set { SetText(2, value); }
        }

        /// <summary>
        /// Gets or sets the second and further given names or initials (XPN-3).
        /// </summary>
        public string secondandfurthergivennamesorinitialsthereof
        {
            get { return GetText(3); }
            set { SetText(3, value); }
        }

        /// <summary>
        /// Gets or sets the suffix (XPN-4), for example JR.
        /// </summary>
        public string suffix
        {
            get { return GetText(4); }
            set { SetText(4, value); }
        }

        /// <summary>
        /// Gets or sets the prefix (XPN-5), for example MR.
        /// </summary>
        public string prefix
        {
            get { return GetText(5); }
            set { SetText(5, value); }
        }

        /// <summary>
        /// Gets or sets the name type code (XPN-7, HL7 table 0200), for example L for the legal
        /// name.
        /// </summary>
        public string nametypecode
        {
            get { return GetText(7); }
            set { SetText(7, value); }
        }
    }
}
