namespace HIPS.HL7.Common.DataStructure
{
    /// <summary>
    /// CN, composite ID number and name: a person's identifier and name. As a component its parts
    /// are subcomponents, and the parts of its assigning authority follow on as subcomponents 9 to
    /// 11.
    /// </summary>
    public class CN : HL7DataStructure
    {
        /// <summary>
        /// Gets or sets the ID number (CN-1).
        /// </summary>
        public string IDnumberST
        {
            get { return GetText(1); }
            set { SetText(1, value); }
        }

        /// <summary>
        /// Gets or sets the family name (CN-2).
        /// </summary>
        public string familyname
        {
            get { return GetText(2); }
            set { SetText(2, value); }
        }

        /// <summary>
        /// Gets or sets the given name (CN-3).
        /// </summary>
        public string givenname
        {
            get { return GetText(3); }
            set { SetText(3, value); }
        }

        /// <summary>
        /// Gets or sets the middle initial or name (CN-4).
        /// </summary>
        public string middleinitialorname
        {
            get { return GetText(4); }
            set { SetText(4, value); }
        }

        /// <summary>
        /// Gets or sets the suffix (CN-5), for example JR.
        /// </summary>
        public string suffix
        {
            get { return GetText(5); }
            set { SetText(5, value); }
        }

        /// <summary>
        /// Gets or sets the prefix (CN-6), for example DR.
        /// </summary>
        public string prefix
        {
            get { return GetText(6); }
            set { SetText(6, value); }
        }

        /// <summary>
        /// Gets the assigning authority (CN-9 to CN-11).
        /// </summary>
        public HD assigningauthority
        {
            get { return FollowOn<HD>(8); }
        }
    }
}
