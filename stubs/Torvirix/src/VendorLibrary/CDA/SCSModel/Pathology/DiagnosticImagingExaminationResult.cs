// Stand-in for the Torvirix vendor library (CDA model): the examination result that the report
// factory creates.
using Torvirix.VendorLibrary.Common;

namespace Torvirix.VendorLibrary.CDA.SCSModel.Pathology
{
    /// <summary>
    /// A diagnostic imaging examination result.
    /// </summary>
    internal class DiagnosticImagingExaminationResult : IDiagnosticImagingExaminationResult
    {
        /// <inheritdoc />
        public ICodableText ExaminationResultName { get; set; }

        /// <inheritdoc />
        public ICodableText Modality { get; set; }

        /// <inheritdoc />
        public string AnatomicalSite { get; set; }

        /// <inheritdoc />
        public string ExaminationProcedure { get; set; }

        /// <inheritdoc />
        public ExaminationDetails ExaminationDetails { get; set; }

        /// <inheritdoc />
        public ISO8601DateTime ObservationDateTime { get; set; }

        /// <inheritdoc />
        public ICodableText OverallResultStatus { get; set; }

        /// <inheritdoc />
        public string ReportingRadiologistForImagingExaminationResult { get; set; }
    }
}
