// Stand-in for the Torvirix vendor library (PCEHR): the diagnosticReportInformationDT type of the
// DiagnosticImagingReportView interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.DiagnosticImagingReportView
{
    /// <summary>
    /// The details of a diagnostic imaging report.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/diagnosticImagingReport/1.0")]
    public class diagnosticReportInformationDT
    {
        /// <summary>
        /// Gets or sets when the report's document took effect (an XML date-time).
        /// </summary>
        public string CDAeffectiveTime { get; set; }

        /// <summary>
        /// Gets or sets when the report was written (an XML date-time).
        /// </summary>
        public string dateTimeReportAuthored { get; set; }

        /// <summary>
        /// Gets or sets when the report was authorised (an XML date-time).
        /// </summary>
        public string dateTimeAuthorisation { get; set; }

        /// <summary>
        /// Gets or sets the imaging service's accession number.
        /// </summary>
        public string accessionNumber { get; set; }

        /// <summary>
        /// Gets or sets the description of the report.
        /// </summary>
        public string reportDescription { get; set; }

        /// <summary>
        /// Gets or sets the status of the report.
        /// </summary>
        public CodedType reportStatus { get; set; }

        /// <summary>
        /// Gets or sets the unique id of the report's document on the PCEHR.
        /// </summary>
        public string documentId { get; set; }

        /// <summary>
        /// Gets or sets the link that retrieves the report's document.
        /// </summary>
        public string documentLink { get; set; }
    }
}
