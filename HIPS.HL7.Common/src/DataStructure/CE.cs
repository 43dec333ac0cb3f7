namespace HIPS.HL7.Common.DataStructure
{
    /// <summary>
    /// CE, coded element: a code with its text and coding system, and an alternate coding of the
    /// same thing.
    /// </summary>
    public class CE : HL7DataStructure
    {
        /// <summary>
        /// Gets or sets the identifier (CE-1), the code.
        /// </summary>
        public string identifier
        {
            get { return GetText(1); }
            set { SetText(1, value); }
        }

        /// <summary>
        /// Gets or sets the text (CE-2).
        /// </summary>
        public string text
        {
            get { return GetText(2); }
            set { SetText(2, value); }
        }

        /// <summary>
        /// Gets or sets the name of the coding system (CE-3).
        /// </summary>
        public string nameofcodingsystem
        {
            get { return GetText(3); }
            set { SetText(3, value); }
        }

        /// <summary>
        /// Gets or sets the alternate identifier (CE-4).
        /// </summary>
        public string alternateidentifier
        {
            get { return GetText(4); }
            set { SetText(4, value); }
        }

        /// <summary>
        /// Gets or sets the alternate text (CE-5).
        /// </summary>
        public string alternatetext
        {
            get { return GetText(5); }
            set { SetText(5, value); }
        }

        /// <summary>
        /// Gets or sets the name of the alternate coding system (CE-6).
        /// </summary>
        public string nameofalternatecodingsystem
        {
            get { return GetText(6); }
            set { SetText(6, value); }
        }
    }
}
