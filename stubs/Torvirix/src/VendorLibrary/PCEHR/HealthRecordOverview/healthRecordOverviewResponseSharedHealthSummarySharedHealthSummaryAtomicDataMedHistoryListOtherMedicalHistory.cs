// Stand-in for the Torvirix vendor library (PCEHR): the
// healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataMedHistoryListOtherMedicalHistory
// type of the HealthRecordOverview interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// An item of other medical history of the individual.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    public class healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataMedHistoryListOtherMedicalHistory
    {
        /// <summary>
        /// Gets or sets what it is.
        /// </summary>
        public CodedType medTitle { get; set; }

        /// <summary>
        /// Gets or sets when it began.
        /// </summary>
        public timeStampDT medDateO { get; set; }

        /// <summary>
        /// Gets or sets when it was resolved.
        /// </summary>
        public timeStampDT medDateR { get; set; }

        /// <summary>
        /// Gets or sets a comment.
        /// </summary>
        public string medComment { get; set; }
    }
}
