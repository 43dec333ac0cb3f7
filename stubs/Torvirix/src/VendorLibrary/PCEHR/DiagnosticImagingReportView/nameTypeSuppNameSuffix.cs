// Stand-in for the Torvirix vendor library (PCEHR): the nameTypeSuppNameSuffix values of the
// DiagnosticImagingReportView interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.DiagnosticImagingReportView
{
    /// <summary>
    /// Name suffixes.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/diagnosticImagingReport/1.0")]
    public enum nameTypeSuppNameSuffix
    {
        /// <summary>
        /// Junior.
        /// </summary>
        [XmlEnum("JR")]
        Junior,

        /// <summary>
        /// Senior.
        /// </summary>
        [XmlEnum("SR")]
        Senior,

        /// <summary>
        /// The second.
        /// </summary>
        [XmlEnum("II")]
        Second,

        /// <summary>
        /// The third.
        /// </summary>
        [XmlEnum("III")]
        Third
    }
}
