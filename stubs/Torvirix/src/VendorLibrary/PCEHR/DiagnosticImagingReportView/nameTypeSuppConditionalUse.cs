// Stand-in for the Torvirix vendor library (PCEHR): the nameTypeSuppConditionalUse values of the
// DiagnosticImagingReportView interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.DiagnosticImagingReportView
{
    /// <summary>
    /// Conditions on the use of a name.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/diagnosticImagingReport/1.0")]
    public enum nameTypeSuppConditionalUse
    {
        /// <summary>
        /// The name of a newborn, used until another is given.
        /// </summary>
        Newborn,

        /// <summary>
        /// The name is not known to be reliable.
        /// </summary>
        Unreliable
    }
}
