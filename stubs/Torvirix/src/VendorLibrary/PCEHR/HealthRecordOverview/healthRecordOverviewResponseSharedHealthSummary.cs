// Stand-in for the Torvirix vendor library (PCEHR): the
// healthRecordOverviewResponseSharedHealthSummary type of the HealthRecordOverview interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// The latest shared health summary of the PCEHR.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    public class healthRecordOverviewResponseSharedHealthSummary
    {
        /// <summary>
        /// Gets or sets the summary's data; null when there is no summary.
        /// </summary>
        public healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicData sharedHealthSummaryAtomicData { get; set; }

        /// <summary>
        /// Gets or sets whether there is a summary.
        /// </summary>
        public bool informationAvailable { get; set; }
    }
}
