// Stand-in for the Torvirix vendor library (PCEHR): the
// healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataImmunisationListImmunisation
// type of the HealthRecordOverview interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// An immunisation of the individual.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    public class healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataImmunisationListImmunisation
    {
        /// <summary>
        /// Gets or sets when it was given.
        /// </summary>
        public timeStampDT immunisationDate { get; set; }

        /// <summary>
        /// Gets or sets the vaccine.
        /// </summary>
        public CodedType immunisationTitle { get; set; }

        /// <summary>
        /// Gets or sets the dose number in its course.
        /// </summary>
        public int immunisationSequenceNumber { get; set; }
    }
}
