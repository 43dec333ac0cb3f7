// Stand-in for the Torvirix vendor library (PCEHR): the
// diagnosticImagingReportViewResponseDiagnosticImagingReport type of the
// DiagnosticImagingReportView interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.DiagnosticImagingReportView
{
    /// <summary>
    /// One diagnostic imaging report in the view.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/diagnosticImagingReport/1.0")]
    public class diagnosticImagingReportViewResponseDiagnosticImagingReport
    {
        /// <summary>
        /// Gets or sets when the report was made available to the individual (an XML date-time).
        /// </summary>
        public string dateAvailableToConsumer { get; set; }

        /// <summary>
        /// Gets or sets the report.
        /// </summary>
        public diagnosticReportInformationDT reportInformation { get; set; }

        /// <summary>
        /// Gets or sets the author of the report's document.
        /// </summary>
        public providerInformationDT clinicalDocumentAuthor { get; set; }

        /// <summary>
        /// Gets or sets the provider who asked for the examinations.
        /// </summary>
        public requesterInformationDT imagingRequesterInformation { get; set; }

        /// <summary>
        /// Gets or sets the examination results of the report.
        /// </summary>
        [XmlElement]
        public diagnosticImagingReportViewResponseDiagnosticImagingReportImagingExaminationResult[] imagingExaminationResult { get; set; }
    }
}
