// Stand-in for the Torvirix vendor library (PCEHR): the
// diagnosticImagingReportViewResponseDiagnosticImagingReportImagingExaminationResult type of the
// DiagnosticImagingReportView interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.DiagnosticImagingReportView
{
    /// <summary>
    /// One examination result of a diagnostic imaging report.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/diagnosticImagingReport/1.0")]
    public class diagnosticImagingReportViewResponseDiagnosticImagingReportImagingExaminationResult
    {
        /// <summary>
        /// Gets or sets when the examination was done (an XML date-time).
        /// </summary>
        public string imagingServiceDateTime { get; set; }

        /// <summary>
        /// Gets or sets the name of the examination.
        /// </summary>
        public CodedType examinationResultName { get; set; }

        /// <summary>
        /// Gets or sets the imaging modality.
        /// </summary>
        public CodedType modality { get; set; }

        /// <summary>
        /// Gets or sets the status of the result.
        /// </summary>
        public CodedType overallTestResultStatus { get; set; }

        /// <summary>
        /// Gets or sets where the images can be found.
        /// </summary>
        public string imageLocationInformation { get; set; }
    }
}
