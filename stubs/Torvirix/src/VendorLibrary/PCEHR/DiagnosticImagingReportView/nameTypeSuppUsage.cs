// Stand-in for the Torvirix vendor library (PCEHR): the nameTypeSuppUsage values of the
// DiagnosticImagingReportView interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.DiagnosticImagingReportView
{
    /// <summary>
    /// The uses of a name.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/diagnosticImagingReport/1.0")]
    public enum nameTypeSuppUsage
    {
        /// <summary>
        /// The registered legal name.
        /// </summary>
        [XmlEnum("L")]
        Legal,

        /// <summary>
        /// Another name the person is known by.
        /// </summary>
        [XmlEnum("A")]
        Alias
    }
}
