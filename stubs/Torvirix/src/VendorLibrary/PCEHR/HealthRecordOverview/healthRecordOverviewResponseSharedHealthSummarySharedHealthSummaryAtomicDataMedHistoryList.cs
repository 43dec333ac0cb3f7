// Stand-in for the Torvirix vendor library (PCEHR): the
// healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataMedHistoryList type
// of the HealthRecordOverview interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// The individual's medical history.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    public class healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataMedHistoryList
    {
        /// <summary>
        /// Gets or sets the problems and diagnoses.
        /// </summary>
        [XmlElement]
        public healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataMedHistoryListProblemAndDiagnosis[] problemAndDiagnosis { get; set; }

        /// <summary>
        /// Gets or sets the procedures.
        /// </summary>
        [XmlElement]
        public healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataMedHistoryListProcedure[] procedure { get; set; }

        /// <summary>
        /// Gets or sets other medical history.
        /// </summary>
        [XmlElement]
        public healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataMedHistoryListOtherMedicalHistory[] otherMedicalHistory { get; set; }

        /// <summary>
        /// Gets or sets whether each part of the history holds information.
        /// </summary>
        [XmlElement]
        public informationAvailableDT[] informationAvailable { get; set; }
    }
}
