// Stand-in for the Torvirix vendor library (PCEHR): the nameTypeSupp type of the
// PathologyReportView interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.PathologyReportView
{
    /// <summary>
    /// A person's name, with its title, suffix and use.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/pathologyReport/1.0")]
    public class nameTypeSupp
    {
        /// <summary>
        /// Gets or sets the condition on the use of the name.
        /// </summary>
        public nameTypeSuppConditionalUse conditionalUse { get; set; }

        /// <summary>
        /// Gets or sets whether <see cref="conditionalUse"/> is sent.
        /// </summary>
        [XmlIgnore]
        public bool conditionalUseSpecified { get; set; }

        /// <summary>
        /// Gets or sets the family name.
        /// </summary>
        public string familyName { get; set; }

        /// <summary>
        /// Gets or sets the given names.
        /// </summary>
        [XmlElement]
        public string[] givenName { get; set; }

        /// <summary>
        /// Gets or sets the suffix.
        /// </summary>
        public nameTypeSuppNameSuffix nameSuffix { get; set; }

        /// <summary>
        /// Gets or sets whether <see cref="nameSuffix"/> is sent.
        /// </summary>
        [XmlIgnore]
        public bool nameSuffixSpecified { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        public nameTypeSuppNameTitle nameTitle { get; set; }

        /// <summary>
        /// Gets or sets whether <see cref="nameTitle"/> is sent.
        /// </summary>
        [XmlIgnore]
        public bool nameTitleSpecified { get; set; }

        /// <summary>
        /// Gets or sets whether this is the name the person prefers.
        /// </summary>
        public bool preferred { get; set; }

        /// <summary>
        /// Gets or sets whether <see cref="preferred"/> is sent.
        /// </summary>
        [XmlIgnore]
        public bool preferredSpecified { get; set; }

        /// <summary>
        /// Gets or sets the use of the name.
        /// </summary>
        public nameTypeSuppUsage usage { get; set; }

        /// <summary>
        /// Gets or sets whether <see cref="usage"/> is sent.
        /// </summary>
        [XmlIgnore]
        public bool usageSpecified { get; set; }
    }
}
