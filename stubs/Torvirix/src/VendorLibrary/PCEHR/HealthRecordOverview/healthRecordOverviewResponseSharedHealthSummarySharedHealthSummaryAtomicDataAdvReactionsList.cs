// Stand-in for the Torvirix vendor library (PCEHR): the
// healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataAdvReactionsList type
// of the HealthRecordOverview interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// The individual's adverse reactions.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    public class healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataAdvReactionsList
    {
        /// <summary>
        /// Gets or sets the adverse reactions.
        /// </summary>
        [XmlElement]
        public healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataAdvReactionsListAdvReaction[] advReaction { get; set; }

        /// <summary>
        /// Gets or sets whether the list holds information.
        /// </summary>
        public informationAvailableDT informationAvailable { get; set; }
    }
}
