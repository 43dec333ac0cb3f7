// Stand-in for the Torvirix vendor library (PCEHR): the
// healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataMedHistoryListProcedure
// type of the HealthRecordOverview interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// A procedure of the individual.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    public class healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataMedHistoryListProcedure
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
