// Stand-in for the Torvirix vendor library (CDA generator): checks a CDA document model and writes
// it as an HL7 CDA R2 document (namespace urn:hl7-org:v3) with the Australian CDA extensions for
// healthcare identifiers: pathology result reports, diagnostic imaging reports and level 1A
// discharge summaries.
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Torvirix.VendorLibrary.CDA.Common;
using Torvirix.VendorLibrary.CDA.Generator.Enums;
using Torvirix.VendorLibrary.CDA.SCSModel;
using Torvirix.VendorLibrary.CDA.SCSModel.Common.Entities;
using Torvirix.VendorLibrary.CDA.SCSModel.Pathology;
using Torvirix.VendorLibrary.Common;
using Torvirix.VendorLibrary.Common.Utility;

namespace Torvirix.VendorLibrary.CDA.Generator
{
    /// <summary>
    /// Generates CDA documents from their models.
    /// </summary>
    public static class CDAGenerator
    {
        /// <summary>
        /// Generates a pathology result report.
        /// </summary>
        /// <param name="report">The report model.</param>
        /// <returns>The CDA document.</returns>
        /// <exception cref="ValidationException">The model lacks required values.</exception>
        public static XmlDocument GeneratePathologyResultReport(PathologyResultReport report)
        {
            const string path = "PathologyResultReport";
            ValidationBuilder validation = new ValidationBuilder();
            if (validation.ArgumentRequiredCheck(path, report))
            {
                CdaModelValidator.ValidateHeader(validation, path, report, false);
                CdaModelValidator.ValidateRequester(validation, path + ".Requester", report.Requester);
                CdaModelValidator.ValidateAttachments(validation, path + ".Attachments", report.Attachments);
                if (validation.ArgumentRequiredCheck(path + ".PathologyTestResults", report.PathologyTestResults))
                {
                    for (int i = 0; i < report.PathologyTestResults.Count; i++)
                    {
                        string resultPath = string.Format("{0}.PathologyTestResults[{1}]", path, i);
                        PathologyTestResult result = report.PathologyTestResults[i];
                        if (validation.ArgumentRequiredCheck(resultPath, result))
                        {
                            CdaModelValidator.ValidateCode(validation, resultPath + ".TestResultName", result.TestResultName);
                            validation.ArgumentRequiredCheck(resultPath + ".ObservationDateTime", result.ObservationDateTime);
                            CdaModelValidator.ValidateCode(validation, resultPath + ".OverallTestResultStatus", result.OverallTestResultStatus);
                        }
                    }
                }
            }
            validation.ThrowIfInvalid();

            CdaDocumentWriter writer = new CdaDocumentWriter(report);
            writer.WriteHeader(CdaDocumentWriter.PathologyReportType, report.Requester, report.OrderIdentifier, report.RequestedTestName, null);
            XmlElement body = writer.StartStructuredBody();
            writer.WritePathologyTestResults(body, report.PathologyTestResults);
            writer.WriteReportDocument(body, report.NarrativeText, report.ReportStatus);
            writer.WriteAttachments(body, report.Attachments);
            return writer.Document;
        }

        /// <summary>
        /// Generates a diagnostic imaging report.
        /// </summary>
        /// <param name="report">The report model.</param>
        /// <returns>The CDA document.</returns>
        /// <exception cref="ValidationException">The model lacks required values.</exception>
        public static XmlDocument GenerateDiagnosticImagingReport(DiagnosticImagingReport report)
        {
            const string path = "DiagnosticImagingReport";
            ValidationBuilder validation = new ValidationBuilder();
            if (validation.ArgumentRequiredCheck(path, report))
            {
                CdaModelValidator.ValidateHeader(validation, path, report, false);
                CdaModelValidator.ValidateRequester(validation, path + ".Requester", report.Requester);
                CdaModelValidator.ValidateAttachments(validation, path + ".Attachments", report.Attachments);
                if (validation.ArgumentRequiredCheck(path + ".ImagingExaminationResults", report.ImagingExaminationResults))
                {
                    for (int i = 0; i < report.ImagingExaminationResults.Count; i++)
                    {
                        string resultPath = string.Format("{0}.ImagingExaminationResults[{1}]", path, i);
                        IDiagnosticImagingExaminationResult result = report.ImagingExaminationResults[i];
                        if (validation.ArgumentRequiredCheck(resultPath, result))
                        {
                            CdaModelValidator.ValidateCode(validation, resultPath + ".ExaminationResultName", result.ExaminationResultName);
                            validation.ArgumentRequiredCheck(resultPath + ".ObservationDateTime", result.ObservationDateTime);
                            CdaModelValidator.ValidateCode(validation, resultPath + ".OverallResultStatus", result.OverallResultStatus);
                        }
                    }
                }
            }
            validation.ThrowIfInvalid();

            CdaDocumentWriter writer = new CdaDocumentWriter(report);
            writer.WriteHeader(CdaDocumentWriter.DiagnosticImagingReportType, report.Requester, report.OrderIdentifier, null, report.AccessionNumber);
            XmlElement body = writer.StartStructuredBody();
            writer.WriteImagingExaminationResults(body, report.ImagingExaminationResults);
            writer.WriteReportDocument(body, report.NarrativeText, report.ReportStatus);
            writer.WriteAttachments(body, report.Attachments);
            return writer.Document;
        }

        /// <summary>
        /// Generates a level 1A discharge summary: the header and the attached document as the
        /// non-XML body.
        /// </summary>
        /// <param name="summary">The discharge summary model.</param>
        /// <returns>The CDA document.</returns>
        /// <exception cref="ValidationException">The model lacks required values.</exception>
        public static XmlDocument GenerateDischargeSummaryLevel1A(DischargeSummaryLevel1A summary)
        {
            const string path = "DischargeSummaryLevel1A";
            ValidationBuilder validation = new ValidationBuilder();
            if (validation.ArgumentRequiredCheck(path, summary))
            {
                CdaModelValidator.ValidateHeader(validation, path, summary, true);
            }
            validation.ThrowIfInvalid();

            CdaDocumentWriter writer = new CdaDocumentWriter(summary);
            writer.WriteHeader(CdaDocumentWriter.DischargeSummaryType, null, null, null, null);
            writer.WriteNonXmlBody(summary.AttachedDocument);
            return writer.Document;
        }
    }
}
