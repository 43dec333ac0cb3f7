// Stand-in for the Torvirix vendor library (PCEHR): the
// healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataMedicinesListMedicine
// type of the HealthRecordOverview interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// A medicine of the individual.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    public class healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataMedicinesListMedicine
    {
        /// <summary>
        /// Gets or sets the medicine.
        /// </summary>
        public CodedType medicineTitle { get; set; }

        /// <summary>
        /// Gets or sets the dose.
        /// </summary>
        public string medicineDose { get; set; }

        /// <summary>
        /// Gets or sets what the medicine is for and comments on it.
        /// </summary>
        [XmlElement("medicineDesc")]
        public healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataMedicinesListMedicineMedicineDesc[] medicineDescriptions { get; set; }
    }
}
