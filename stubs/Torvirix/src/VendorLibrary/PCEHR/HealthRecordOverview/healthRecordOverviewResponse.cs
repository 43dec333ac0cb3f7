// Stand-in for the Torvirix vendor library (PCEHR): the health record overview.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// The health record overview: the individual, the newest documents, the recent documents,
    /// links to the other views and the latest shared health summary.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    [XmlRoot(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0", IsNullable = false)]
    public class healthRecordOverviewResponse
    {
        /// <summary>
        /// Gets or sets the metadata of the view.
        /// </summary>
        public healthRecordOverviewResponseViewMetadata viewMetadata { get; set; }

        /// <summary>
        /// Gets or sets the documents added since the organisation last looked.
        /// </summary>
        public healthRecordOverviewResponseNewDocuments newDocuments { get; set; }

        /// <summary>
        /// Gets or sets the documents of recent months.
        /// </summary>
        public healthRecordOverviewResponseRecentDocuments recentDocuments { get; set; }

        /// <summary>
        /// Gets or sets the links to the other views of the PCEHR.
        /// </summary>
        [XmlElement("link")]
        public healthRecordOverviewResponseLink[] otherLinks { get; set; }

        /// <summary>
        /// Gets or sets the latest shared health summary.
        /// </summary>
        public healthRecordOverviewResponseSharedHealthSummary sharedHealthSummary { get; set; }
    }
}
