// Stand-in for the Torvirix vendor library (PCEHR): the kinds of document on the PCEHR.
using System;

namespace Torvirix.VendorLibrary.PCEHR
{
    /// <summary>
    /// The kinds of clinical document (class codes) held on the PCEHR.
    /// </summary>
    [Serializable]
    public enum ClassCodes
    {
        /// <summary>
        /// A discharge summary (code 18842-5).
        /// </summary>
        DischargeSummary,

        /// <summary>
        /// An event summary (code 34133-9).
        /// </summary>
        EventSummary,

        /// <summary>
        /// A specialist letter (code 51852-2).
        /// </summary>
        SpecialistLetter,

        /// <summary>
        /// A shared health summary (code 60591-5).
        /// </summary>
        SharedHealthSummary,

        /// <summary>
        /// A pathology result report (code 100.32001).
        /// </summary>
        PathologyReport,

        /// <summary>
        /// A diagnostic imaging report (code 100.16957).
        /// </summary>
        DiagnosticImagingReport,

        /// <summary>
        /// A prescription record (code 100.16764).
        /// </summary>
        PrescriptionRecord,

        /// <summary>
        /// A dispense record (code 100.16765).
        /// </summary>
        DispenseRecord
    }
}
