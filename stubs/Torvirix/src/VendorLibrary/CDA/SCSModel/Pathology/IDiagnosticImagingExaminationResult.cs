// Stand-in for the Torvirix vendor library (CDA model): one examination result of a diagnostic
// imaging report.
using Torvirix.VendorLibrary.Common;

namespace Torvirix.VendorLibrary.CDA.SCSModel.Pathology
{
    /// <summary>
    /// A diagnostic imaging examination result.
    /// </summary>
    public interface IDiagnosticImagingExaminationResult
    {
        /// <summary>The name of the examination result.</summary>
        ICodableText ExaminationResultName { get; set; }

        /// <summary>The imaging modality.</summary>
        ICodableText Modality { get; set; }

        /// <summary>The anatomical site examined, as text.</summary>
        string AnatomicalSite { get; set; }

        /// <summary>The examination procedure, as text.</summary>
        string ExaminationProcedure { get; set; }

        /// <summary>The examination details.</summary>
        ExaminationDetails ExaminationDetails { get; set; }

        /// <summary>When the result was observed.</summary>
        ISO8601DateTime ObservationDateTime { get; set; }

        /// <summary>The status of the result.</summary>
        ICodableText OverallResultStatus { get; set; }

        /// <summary>The name of the radiologist who reported the result.</summary>
        string ReportingRadiologistForImagingExaminationResult { get; set; }
    }
}
