/*
 * Runs the version 2 report path end to end. A test admits a patient and gains access, then sends
 * two HL7 result messages with a PDF and a third that lacks indigenous status. It waits through
 * PcehrJobs.Settled until the patient's queue holds the two uploads, and looks for the refused
 * message among the failed items. It then checks the patient lists, the uploaded document type
 * codes and both report views. Queued and V2 wrap Backend.Call with a new proxy on each call, so
 * the test methods share no state but the backend.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using HIPS.Client.Proxy;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.Fault;
using HIPS.ServiceContracts.Pcehr.Message;
using HIPS.SMD.Tests;
using Xunit;

namespace HIPS.AppServer.Tests
{
    /// <summary>
    /// Pathology and diagnostic imaging reports that come as HL7 result messages with the report as a PDF, through
    /// the PCEHR service (version 2): each message is logged and queued, and the queue makes the report's CDA document
    /// and uploads it to the PCEHR stand-in, where the report views show it; the patient lists still give the patient's
    /// admission.
    /// </summary>
    [Collection("Backend")]
    public class ReportJobTests
    {
        [Fact]
        public void QueuesMakesAndUploadsAPathologyAndAnImagingReport()
        {
            string mrn = PcehrJobs.AdmitOlivia();
            var patient = PcehrJobs.Mrn(mrn);
            // One minute back, so every item queued by the calls below falls inside the windows
            // later given to GetQueuedOperationList.
            DateTime start = DateTime.Now.AddMinutes(-1);
            // Access is asserted before any message is sent, so a later failure is not one of
            // access.
            Assert.Equal(HipsResponseIndicator.Success, Backend.Call(new PCEHRProxy("PCEHR"), p => p.GainAccessWithOutCode(patient, PcehrJobs.User)).HipsResponse.Status);

            // Three separate ids with the same prefix; the views later find each report by "PL"
            // followed by its id.
            string pathology = PcehrJobs.Unique("ORU"), imaging = PcehrJobs.Unique("ORU"), noStatus = PcehrJobs.Unique("ORU");
            Assert.Equal(ResponseStatus.Success, V2(p => p.UploadOrRemovePathology(new UploadOrRemovePathologyRequest { User = PcehrJobs.V2User, HL7Message = PcehrJobs.ResultMessage(mrn, pathology), Report = PcehrJobs.Pdf })).Status);
            // The same message builder, with its third argument set to true, goes to the imaging
            // operation instead.
            Assert.Equal(ResponseStatus.Success, V2(p => p.UploadOrRemoveImaging(new UploadOrRemoveImagingRequest { User = PcehrJobs.V2User, HL7Message = PcehrJobs.ResultMessage(mrn, imaging, true), Report = PcehrJobs.Pdf })).Status);

            // Without the patient's indigenous status (PID-10) the report is queued but not made.
            Assert.Equal(ResponseStatus.Success, V2(p => p.UploadOrRemovePathology(new UploadOrRemovePathologyRequest { User = PcehrJobs.V2User, HL7Message = PcehrJobs.ResultMessage(mrn, noStatus, indigenousStatus: string.Empty), Report = PcehrJobs.Pdf })).Status);

            // Both reports' queue items end as uploads of the patient's admission for the report.
            List<PcehrMessageQueue> uploads = null;
            // The lambda returns null until the patient's queue holds exactly two items, then the
            // item with the highest QueueStatusId; uploads keeps the last list read, which the
            // asserts below use.
            PcehrJobs.Settled(() =>
            {
                uploads = Queued(start, patient);
                return uploads.Count == 2 ? uploads.OrderBy(q => q.QueueStatusId).Last() : null;
            });
            // After waiting, both items must have ended Complete, not merely left the queue.
            Assert.All(uploads, q => Assert.Equal((int)QueueStatus.Complete, q.QueueStatusId));
            Assert.All(uploads, q => Assert.Equal((int)QueueOperation.UploadOrSupersedeDocument, q.QueueOperationId));
            // The refused report is found among Failed HL7ReportUpload items by its details text;
            // SingleOrDefault gives null while none matches, which Settled is handed, and throws
            // if two match.
            PcehrMessageQueue refused = PcehrJobs.Settled(() => Backend.Call(new PCEHRProxy("PCEHR"), p => p.GetQueuedOperationList(start, DateTime.Now.AddMinutes(1), new List<QueueOperation> { QueueOperation.HL7ReportUpload }, new List<QueueStatus> { QueueStatus.Failed }, null, PcehrJobs.User))
                .QueuedOperations.SingleOrDefault(q => q.Details != null && q.Details.Contains("Indigenous status not set")));
            Assert.NotNull(refused);

            // The reports gave her later outpatient episodes; the lists still give her admission.
            var admitted = Backend.Call(new PatientProxy("Patient"), p => p.ListAdmittedPatients(PcehrJobs.CodeSystem, PcehrJobs.Hospital, null, null, false, 0, 0, PcehrJobs.User));
            // Single throws if the MRN is listed twice, so each list must hold one row for the
            // patient, dated at the admission.
            Assert.Equal(PcehrJobs.Admitted, admitted.AdmittedPatientList.Single(p => p.Mrn == mrn).AdmissionDate);
            var inHospital = Backend.Call(new PatientProxy("Patient"), p => p.ListPatientsInHospital(PcehrJobs.User, PcehrJobs.CodeSystem, PcehrJobs.Hospital, null, 0));
            Assert.Equal(PcehrJobs.Admitted, inHospital.PatientInHospitalList.Single(p => p.Mrn == mrn).AdmissionDate);

            var documents = Backend.Call(new PCEHRProxy("PCEHR"), p => p.ListUploadedDocuments(PcehrJobs.User, null, patient)).DocumentList;
            // Sorted before comparing, so the order of the uploads does not matter; the patient
            // must have exactly these two documents.
            Assert.Equal(new[] { "100.16957", "100.32001" }, documents.Select(d => d.DocumentTypeCode).OrderBy(c => c));

            // Yesterday to today covers reports made during this run.
            var pathologyView = V2(p => p.GetPathologyReportView(new GetPathologyReportViewRequest { User = PcehrJobs.V2User, PatientIdentifier = PcehrJobs.DtoMrn(mrn), DateFrom = DateTime.Today.AddDays(-1), DateTo = DateTime.Today }));
            // A message id X gives the local report id "PLX".
            Assert.Contains(pathologyView.Data, r => r.ReportInformation.PathologistLocalReportId == "PL" + pathology);
            var imagingView = V2(p => p.GetDiagnosticImagingReportView(new GetDiagnosticImagingReportViewRequest { User = PcehrJobs.V2User, PatientIdentifier = PcehrJobs.DtoMrn(mrn), DateFrom = DateTime.Today.AddDays(-1), DateTo = DateTime.Today }));
            Assert.Contains(imagingView.Data, r => r.ReportInformation.AccessionNumber == "PL" + imaging);
            Assert.Contains(imagingView.Messages, m => m.Description == "View returned.");
        }

        [Fact]
        public void RefusesAMissingAndAnUnreadableResultMessage()
        {
            // A request without HL7Message fails validation with an InvalidRequestFault whose
            // messages name the field.
            var missing = Assert.Throws<FaultException<InvalidRequestFault>>(() => V2(p => p.UploadOrRemovePathology(new UploadOrRemovePathologyRequest { User = PcehrJobs.V2User, Report = PcehrJobs.Pdf })));
            Assert.Contains(missing.Detail.Messages, m => m.Description.Contains("HL7Message"));

            // Text that is not an HL7 message gets past validation but faults in the operation,
            // for pathology and imaging alike.
            Assert.Throws<FaultException<ServiceOperationFault>>(() => V2(p => p.UploadOrRemovePathology(new UploadOrRemovePathologyRequest { User = PcehrJobs.V2User, HL7Message = "not a message", Report = PcehrJobs.Pdf })));
            Assert.Throws<FaultException<ServiceOperationFault>>(() => V2(p => p.UploadOrRemoveImaging(new UploadOrRemoveImagingRequest { User = PcehrJobs.V2User, HL7Message = "not a message", Report = PcehrJobs.Pdf })));
        }

        /// <summary>
        /// Null operation and status filters return every queue item of the one patient from start
        /// to a minute ahead.
        /// </summary>
        private static List<PcehrMessageQueue> Queued(DateTime start, HIPS.CommonSchemas.PatientIdentifier.PatientIdentifierBase patient)
        {
            return Backend.Call(new PCEHRProxy("PCEHR"), p => p.GetQueuedOperationList(start, DateTime.Now.AddMinutes(1), null, null, new List<HIPS.CommonSchemas.PatientIdentifier.PatientIdentifierBase> { patient }, PcehrJobs.User)).QueuedOperations;
        }

        /// <summary>
        /// A new proxy per call, built from the "PcehrV2" endpoint name.
        /// </summary>
        private static T V2<T>(Func<PcehrV2Proxy, T> call)
        {
            return Backend.Call(new PcehrV2Proxy("PcehrV2"), call);
        }
    }
}
