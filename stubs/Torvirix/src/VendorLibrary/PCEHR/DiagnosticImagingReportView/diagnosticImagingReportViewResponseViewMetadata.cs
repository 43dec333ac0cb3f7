// Stand-in for the Torvirix vendor library (PCEHR): the
// diagnosticImagingReportViewResponseViewMetadata type of the DiagnosticImagingReportView
// interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.DiagnosticImagingReportView
{
    /// <summary>
    /// The metadata of the view: the individual it is of.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/diagnosticImagingReport/1.0")]
    public class diagnosticImagingReportViewResponseViewMetadata
    {
        /// <summary>
        /// Gets or sets the individual the view is of.
        /// </summary>
        public diagnosticImagingReportViewResponseViewMetadataIndividualProfile individualProfile { get; set; }
    }
}
