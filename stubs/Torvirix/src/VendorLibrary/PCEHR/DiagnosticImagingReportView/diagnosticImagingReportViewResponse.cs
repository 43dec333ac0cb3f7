// Stand-in for the Torvirix vendor library (PCEHR): the diagnostic imaging report view.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.DiagnosticImagingReportView
{
    /// <summary>
    /// The diagnostic imaging report view: the individual and the diagnostic imaging reports of the
    /// period asked for, newest first.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/diagnosticImagingReport/1.0")]
    [XmlRoot(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/diagnosticImagingReport/1.0", IsNullable = false)]
    public class diagnosticImagingReportViewResponse
    {
        /// <summary>
        /// Gets or sets the metadata of the view.
        /// </summary>
        public diagnosticImagingReportViewResponseViewMetadata viewMetadata { get; set; }

        /// <summary>
        /// Gets or sets the diagnostic imaging reports.
        /// </summary>
        [XmlElement]
        public diagnosticImagingReportViewResponseDiagnosticImagingReport[] diagnosticImagingReport { get; set; }
    }
}
