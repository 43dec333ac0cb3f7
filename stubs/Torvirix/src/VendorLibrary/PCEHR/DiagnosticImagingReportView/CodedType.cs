// Stand-in for the Torvirix vendor library (PCEHR): the CodedType type of the
// DiagnosticImagingReportView interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.DiagnosticImagingReportView
{
    /// <summary>
    /// A coded value: a code of a code system, with its display name.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/diagnosticImagingReport/1.0")]
    public class CodedType
    {
        /// <summary>
        /// Gets or sets the display name of the code.
        /// </summary>
        public string displayName { get; set; }

        /// <summary>
        /// Gets or sets the text the code was chosen from.
        /// </summary>
        public string originalText { get; set; }

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// Gets or sets the OID of the code system.
        /// </summary>
        public string codeSystem { get; set; }

        /// <summary>
        /// Gets or sets the name of the code system.
        /// </summary>
        public string codeSystemName { get; set; }

        /// <summary>
        /// Gets or sets the version of the code system.
        /// </summary>
        public string codeSystemVersion { get; set; }
    }
}
