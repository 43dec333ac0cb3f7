/*
 * Checks the record overview and report views through both service versions. The first test
 * uploads a discharge summary, reads its document id back from the document list, and expects the
 * overview's recent documents to link to it. Report views are then asked for a recent year and for
 * the year 2000, where nothing is expected. The second test covers a patient without a record and
 * a request without a patient. V1 and V2 each build a new proxy per call.
 */
using System;
using System.Linq;
using System.ServiceModel;
using HIPS.Client.Proxy;
using HIPS.CommonSchemas;
using HIPS.PcehrSchemas;
using HIPS.PcehrSchemas.Views.eHealth;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.Fault;
using HIPS.ServiceContracts.Pcehr.Message;
using HIPS.SMD.Tests;
using Xunit;

namespace HIPS.AppServer.Tests
{
    /// <summary>
    /// The views of a patient's PCEHR through the PCEHR service (versions 1 and 2) against the PCEHR stand-in: the
    /// health record overview with a discharge summary just uploaded among its recent documents, the pathology and
    /// diagnostic imaging report views of a period, and the CDA view.
    /// </summary>
    [Collection("Backend")]
    public class ViewJobTests
    {
        [Fact]
        public void ShowsTheOverviewAndTheReportViewsOfAPatientsPcehr()
        {
            string mrn = PcehrJobs.AdmitOlivia();
            var patient = PcehrJobs.Mrn(mrn);
            // The access result is not asserted here; later calls fail if access was not gained.
            V1(p => p.GainAccessWithOutCode(patient, PcehrJobs.User));
            var summary = PcehrJobs.Uploaded(mrn);
            // Single throws unless the list holds exactly one document with the summary's unique
            // id.
            string documentId = V1(p => p.GetDocumentList(patient, PcehrJobs.User, new DocumentQuery { DocumentUniqueId = PcehrJobs.DocumentId(summary.CdaDocumentXmlBytes) })).DocumentList.Single().DocumentUniqueId;

            var overview = V2(p => p.GetHealthRecordOverview(new GetHealthRecordOverviewRequest { User = PcehrJobs.V2User, PatientIdentifier = PcehrJobs.DtoMrn(mrn), ClinicalSynopsisLength = 40 }));
            Assert.Equal(ResponseStatus.Success, overview.Status);
            // The overview gives documents as links, matched on a final "/" and the document id.
            var recent = overview.Data.RecentDocuments.Document.Single(d => d.DocumentLink.EndsWith("/" + documentId));
            Assert.Equal("18842-5", recent.DocumentTypeCode.Code);
            Assert.Equal(PcehrJobs.AuthorHpii, recent.DocumentAuthorPersonIdentifier);
            // ClinicalSynopsisLength of 40 caps the synopsis; a missing synopsis also passes.
            Assert.True(recent.ClinicalSynopsis == null || recent.ClinicalSynopsis.Length <= 40);
            Assert.True(overview.Data.OtherLinks.Single(l => l.LinkName == "Documents").InformationAvailable);

            // A length of 0 on version 1 must leave the synopsis out, as checked below.
            var v1Overview = V1(p => p.GetHealthRecordOverviewView(patient, PcehrJobs.User, new HealthRecordOverviewViewRequest { ClinicalSynopsisLength = 0 }));
            Assert.Equal(HipsResponseIndicator.Success, v1Overview.HipsResponse.Status);
            Assert.Contains(v1Overview.HealthRecordOverview.recentDocuments.document, d => d.documentLink.EndsWith("/" + documentId) && d.clinicalSynopsis == null);

            var pathology = V2(p => p.GetPathologyReportView(new GetPathologyReportViewRequest { User = PcehrJobs.V2User, PatientIdentifier = PcehrJobs.DtoMrn(mrn), DateFrom = DateTime.Today.AddYears(-1), DateTo = DateTime.Today }));
            Assert.Equal(ResponseStatus.Success, pathology.Status);
            Assert.Equal(PcehrJobs.OliviaIhi, pathology.Individual.IhiNumber);
            // A window in 2000 precedes any upload, so the view succeeds with no data.
            var imaging = V2(p => p.GetDiagnosticImagingReportView(new GetDiagnosticImagingReportViewRequest { User = PcehrJobs.V2User, PatientIdentifier = PcehrJobs.DtoMrn(mrn), DateFrom = new DateTime(2000, 1, 1), DateTo = new DateTime(2000, 12, 31) }));
            Assert.Equal(ResponseStatus.Success, imaging.Status);
            Assert.Empty(imaging.Data);
            var v1Pathology = V1(p => p.GetPathologyReportView(patient, PcehrJobs.User, new PathologyReportViewRequest { FromDate = new DateTime(2000, 1, 1), ToDate = new DateTime(2000, 12, 31) }));
            Assert.Equal(HipsResponseIndicator.Success, v1Pathology.HipsResponse.Status);
            // The report array may come back null; it is replaced by an empty array, so either
            // form passes Assert.Empty.
            Assert.Empty(v1Pathology.PathologyReports.pathologyReport ?? new Torvirix.VendorLibrary.PCEHR.PathologyReportView.pathologyReportViewResponsePathologyReport[0]);

            // The CDA view of a patient the hospital does not know: the PCEHR is not asked.
            var unknown = V1(p => p.GetView(PcehrJobs.Mrn(PcehrJobs.Unique("M")), PcehrJobs.User, new PathologyReportViewRequest { FromDate = DateTime.Today.AddYears(-1), ToDate = DateTime.Today }));
            Assert.Equal(HipsResponseIndicator.PatientNotFound, unknown.HipsResponse.Status);
        }

        [Fact]
        public void ReportsTheOverviewOfAPatientWithoutAPcehrAsFailedAndRefusesARequestWithoutAPatient()
        {
            string wei = PcehrJobs.AdmitWei();
            // A patient admitted without a record: the overview fails with no data, and a message
            // names the patient's IHI.
            var overview = V2(p => p.GetHealthRecordOverview(new GetHealthRecordOverviewRequest { User = PcehrJobs.V2User, PatientIdentifier = PcehrJobs.DtoMrn(wei), ClinicalSynopsisLength = 40 }));
            Assert.Equal(ResponseStatus.Fail, overview.Status);
            Assert.Null(overview.Data);
            Assert.Contains(overview.Messages, m => m.Description.Contains(PcehrJobs.WeiIhi));

            // Leaving out PatientIdentifier fails validation before any lookup, with a fault
            // naming the field.
            var fault = Assert.Throws<FaultException<InvalidRequestFault>>(() => V2(p => p.GetPathologyReportView(new GetPathologyReportViewRequest { User = PcehrJobs.V2User, DateFrom = DateTime.Today.AddYears(-1), DateTo = DateTime.Today })));
            Assert.Contains(fault.Detail.Messages, m => m.Description.Contains("PatientIdentifier"));
        }

        /// <summary>
        /// A version 1 proxy, from the "PCEHR" endpoint name, for one call.
        /// </summary>
        private static T V1<T>(Func<PCEHRProxy, T> call)
        {
            return Backend.Call(new PCEHRProxy("PCEHR"), call);
        }

        /// <summary>
        /// A version 2 proxy, from the "PcehrV2" endpoint name, for one call.
        /// </summary>
        private static T V2<T>(Func<PcehrV2Proxy, T> call)
        {
            return Backend.Call(new PcehrV2Proxy("PcehrV2"), call);
        }
    }
}
