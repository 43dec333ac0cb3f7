// Stand-in for the Torvirix vendor library (CDA model): the model of a diagnostic imaging report.
using System.Collections.Generic;
using Torvirix.VendorLibrary.CDA.SCSModel;
using Torvirix.VendorLibrary.CDA.SCSModel.Common;
using Torvirix.VendorLibrary.CDA.SCSModel.Common.Entities;
using Torvirix.VendorLibrary.CDA.SCSModel.Pathology;

namespace Torvirix.VendorLibrary.CDA.Common
{
    /// <summary>
    /// A diagnostic imaging report: the header, the examination results, and the report itself as
    /// the attached document (its PDF).
    /// </summary>
    public class DiagnosticImagingReport : BaseCDAModel
    {
        /// <summary>
        /// The examination results.
        /// </summary>
        public List<IDiagnosticImagingExaminationResult> ImagingExaminationResults { get; set; }

        /// <summary>
        /// The status of the report as a whole.
        /// </summary>
        public ICodableText ReportStatus { get; set; }

        /// <summary>
        /// The provider who requested the examinations.
        /// </summary>
        public Practitioner Requester { get; set; }

        /// <summary>
        /// The requester's (placer) order number.
        /// </summary>
        public string OrderIdentifier { get; set; }

        /// <summary>
        /// The imaging service's accession number.
        /// </summary>
        public string AccessionNumber { get; set; }

        /// <summary>
        /// Text shown with the attached report.
        /// </summary>
        public string NarrativeText { get; set; }

        /// <summary>
        /// Further attached files beside the report.
        /// </summary>
        public List<ExternalData> Attachments { get; set; }

        /// <summary>
        /// Creates an empty examination result.
        /// </summary>
        /// <returns>The examination result.</returns>
        public static IDiagnosticImagingExaminationResult CreateDiagnosticImagingExaminationResult()
        {
            return new DiagnosticImagingExaminationResult();
        }
    }
}
