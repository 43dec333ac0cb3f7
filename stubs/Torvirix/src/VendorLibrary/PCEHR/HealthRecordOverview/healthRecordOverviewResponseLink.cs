// Stand-in for the Torvirix vendor library (PCEHR): the healthRecordOverviewResponseLink type of
// the HealthRecordOverview interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// A link to another view of the PCEHR.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    public class healthRecordOverviewResponseLink
    {
        /// <summary>
        /// Gets or sets the name of the link.
        /// </summary>
        public string linkName { get; set; }

        /// <summary>
        /// Gets or sets the title shown for the link.
        /// </summary>
        public string linkTitle { get; set; }

        /// <summary>
        /// Gets or sets the target of the link.
        /// </summary>
        public string linkTarget { get; set; }

        /// <summary>
        /// Gets or sets whether the view has anything to show.
        /// </summary>
        public bool informationAvailable { get; set; }

        /// <summary>
        /// Gets or sets the view the link leads to.
        /// </summary>
        public healthRecordOverviewResponseLinkLinkType linkType { get; set; }
    }
}
