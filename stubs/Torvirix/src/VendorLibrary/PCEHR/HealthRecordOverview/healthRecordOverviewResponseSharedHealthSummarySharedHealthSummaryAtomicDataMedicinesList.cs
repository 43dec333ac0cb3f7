// Stand-in for the Torvirix vendor library (PCEHR): the
// healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataMedicinesList type of
// the HealthRecordOverview interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// The individual's medicines.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    public class healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataMedicinesList
    {
        /// <summary>
        /// Gets or sets the medicines.
        /// </summary>
        [XmlElement]
        public healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataMedicinesListMedicine[] medicine { get; set; }

        /// <summary>
        /// Gets or sets whether the list holds information.
        /// </summary>
        public informationAvailableDT informationAvailable { get; set; }
    }
}
