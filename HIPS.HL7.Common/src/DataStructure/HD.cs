namespace HIPS.HL7.Common.DataStructure
{
    /// <summary>
    /// HD, hierarchic designator: names an application, facility or assigning authority.
    /// </summary>
    public class HD : HL7DataStructure
    {
        /// <summary>
        /// Gets or sets the namespace ID (HD-1), the local name.
        /// </summary>
        public string namespaceID
        {
            get { return GetText(1); }
            set { SetText(1, value); }
        }

        /// <summary>
        /// Gets or sets the universal ID (HD-2).
        /// </summary>
        public string universalID
        {
            get { return GetText(2); }
            set { SetText(2, value); }
        }
    }
}
