// Stand-in for the Torvirix vendor library (PCEHR): the
// healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataImmunisationList type
// of the HealthRecordOverview interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// The individual's immunisations.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    public class healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataImmunisationList
    {
        /// <summary>
        /// Gets or sets the immunisations.
        /// </summary>
        [XmlElement]
        public healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataImmunisationListImmunisation[] immunisation { get; set; }

        /// <summary>
        /// Gets or sets whether the list holds information.
        /// </summary>
        public informationAvailableDT informationAvailable { get; set; }
    }
}
