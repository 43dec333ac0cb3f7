/*
 * Drives a CDA document through its life on the version 1 service: upload, a refused repeat, a
 * supersede by a second version of the same set, and removal of the set. Each step waits through
 * PcehrJobs.Settled for its queue item, and the ids of those items feed the status checks at the
 * end, so the steps must run in this order. A second test sends bad requests and expects each
 * refusal status. Call wraps Backend.Call with a new proxy on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using HIPS.Client.Proxy;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.PcehrSchemas;
using HIPS.SMD.Tests;
using Xunit;

namespace HIPS.AppServer.Tests
{
    /// <summary>
    /// Uploading, superseding and removing a CDA document through the PCEHR service (version 1): each is checked,
    /// saved on the PCEHR queue and carried out by the queue against the PCEHR stand-in, and each step shows in the
    /// operation status of the admission, the status of the queue item and the list of queued operations.
    /// </summary>
    [Collection("Backend")]
    public class UploadJobTests
    {
        [Fact]
        public void UploadsSupersedesAndRemovesADocumentThroughTheQueue()
        {
            string mrn = PcehrJobs.AdmitOlivia();
            var patient = PcehrJobs.Mrn(mrn);
            DateTime start = DateTime.Now.AddMinutes(-1);
            // Access is asserted before the first upload.
            Assert.Equal(HipsResponseIndicator.Success, Call(p => p.GainAccessWithOutCode(patient, PcehrJobs.User)).HipsResponse.Status);

            var first = PcehrJobs.DischargeSummary(mrn);
            Assert.Equal(HipsResponseIndicator.Success, PcehrJobs.Upload(mrn, first).Status);
            // The queue item is found by the document's unique id, read from the CDA bytes.
            PcehrMessageQueue upload = PcehrJobs.Settled(mrn, PcehrJobs.DocumentId(first.CdaDocumentXmlBytes));
            Assert.Equal((int)QueueStatus.Complete, upload.QueueStatusId);

            // The same version again is refused before it reaches the queue.
            Assert.Equal(HipsResponseIndicator.AlreadyExists, PcehrJobs.Upload(mrn, first).Status);

            // A second summary for the same MRN shares the first one's set id, which makes its
            // upload a supersede and not a new set.
            var second = PcehrJobs.DischargeSummary(mrn);
            string setId = PcehrJobs.SetId(second.CdaDocumentXmlBytes);
            Assert.Equal(PcehrJobs.SetId(first.CdaDocumentXmlBytes), setId);
            Assert.Equal(HipsResponseIndicator.Success, PcehrJobs.Upload(mrn, second).Status);
            PcehrMessageQueue supersede = PcehrJobs.Settled(mrn, PcehrJobs.DocumentId(second.CdaDocumentXmlBytes));
            Assert.Equal((int)QueueStatus.Complete, supersede.QueueStatusId);

            // Removal names the set id, not either document's id, and the admission date picks the
            // episode.
            Assert.Equal(HipsResponseIndicator.Success, Call(p => p.Remove(patient, PcehrJobs.Admitted, setId, RemovalReason.EnteredInError, PcehrJobs.User, Encoding.UTF8.GetBytes("entered for the wrong admission"))).Status);
            // Waits for the RemoveDocument item of the set; the two upload items of the same set
            // have another operation.
            PcehrMessageQueue removal = PcehrJobs.Settled(mrn, setId, QueueOperation.RemoveDocument);
            Assert.Equal((int)QueueStatus.Complete, removal.QueueStatusId);

            OperationStatus status = Call(p => p.GetOperationStatus(patient, PcehrJobs.Admitted, PcehrJobs.User));
            Assert.Equal(HipsResponseIndicator.Success, status.HipsResponse.Status);
            // Sequence equality: the admission's operations must be exactly upload, supersede and
            // removal, in that order.
            Assert.Equal(new[] { upload.PcehrMessageQueueId, supersede.PcehrMessageQueueId, removal.PcehrMessageQueueId }, status.QueuedOperations.Select(q => q.PcehrMessageQueueId));

            // The queue id is nullable; Value throws if the settled item has none.
            IndividualOperationStatus individual = Call(p => p.GetIndividualOperationStatus(supersede.PcehrMessageQueueId.Value, PcehrJobs.User));
            Assert.Equal(HipsResponseIndicator.Success, individual.HipsResponse.Status);
            Assert.Equal(setId, individual.QueuedOperation.SourceSystemSetId);
            // A supersede is recorded under the same UploadOrSupersedeDocument operation as the
            // first upload.
            Assert.Equal((int)QueueOperation.UploadOrSupersedeDocument, individual.QueuedOperation.QueueOperationId);

            // Filtering by operation, status and patient must leave the removal alone; Single
            // below throws on any other count.
            var removals = Call(p => p.GetQueuedOperationList(start, DateTime.Now.AddMinutes(1), new List<QueueOperation> { QueueOperation.RemoveDocument }, new List<QueueStatus> { QueueStatus.Complete }, new List<HIPS.CommonSchemas.PatientIdentifier.PatientIdentifierBase> { patient }, PcehrJobs.User));
            Assert.Equal(HipsResponseIndicator.Success, removals.HipsResponse.Status);
            Assert.Equal(removal.PcehrMessageQueueId, removals.QueuedOperations.Single().PcehrMessageQueueId);

            // The removed set is no longer among the patient's active documents.
            Assert.Empty(Call(p => p.GetDocumentList(patient, PcehrJobs.User, new DocumentQuery { DocumentUniqueId = PcehrJobs.DocumentId(second.CdaDocumentXmlBytes), DocumentStatus = new List<Torvirix.VendorLibrary.PCEHR.DocumentStatus> { Torvirix.VendorLibrary.PCEHR.DocumentStatus.Approved } })).DocumentList);
        }

        [Fact]
        public void RefusesAnUnreadableDocumentAnotherPatientsDocumentAnUnknownAdmissionAndAnUnknownSet()
        {
            // Two admitted patients, so one patient's document can be sent for the other.
            string olivia = PcehrJobs.AdmitOlivia(), daniel = PcehrJobs.AdmitDaniel();
            var olivias = PcehrJobs.DischargeSummary(olivia);

            // Truncated XML cannot be parsed and is refused as an invalid CDA document.
            HipsResponse unreadable = Call(p => p.UploadOrSupersedeDocument(Encoding.UTF8.GetBytes("<ClinicalDocument"), PcehrJobs.Mrn(olivia), PcehrJobs.User, null, PcehrJobs.Admitted));
            Assert.Equal(HipsResponseIndicator.InvalidCdaDocument, unreadable.Status);

            // Olivia Park's discharge summary uploaded for Daniel Park: the document's IHI is not his.
            HipsResponse otherPatient = PcehrJobs.Upload(daniel, olivias);
            Assert.Equal(HipsResponseIndicator.InvalidCdaDocument, otherPatient.Status);

            // A date a week before the admission matches no episode of the patient.
            HipsResponse otherAdmission = Call(p => p.UploadOrSupersedeDocument(olivias.CdaDocumentXmlBytes, PcehrJobs.Mrn(olivia), PcehrJobs.User, null, PcehrJobs.Admitted.AddDays(-7)));
            Assert.Equal(HipsResponseIndicator.EpisodeNotFound, otherAdmission.Status);

            // A removal names the document set, not a document: no admission holds a set of the document's id.
            HipsResponse byDocumentId = Call(p => p.Remove(PcehrJobs.Mrn(olivia), PcehrJobs.Admitted, PcehrJobs.DocumentId(olivias.CdaDocumentXmlBytes), RemovalReason.IncorrectPatient, PcehrJobs.User, null));
            Assert.Equal(HipsResponseIndicator.EpisodeNotFound, byDocumentId.Status);

            // int.MaxValue is expected to be no queue id.
            Assert.Equal(HipsResponseIndicator.ItemNotFound, Call(p => p.GetIndividualOperationStatus(int.MaxValue, PcehrJobs.User)).HipsResponse.Status);
            // The same week-earlier date fails the operation status lookup as well.
            Assert.Equal(HipsResponseIndicator.EpisodeNotFound, Call(p => p.GetOperationStatus(PcehrJobs.Mrn(olivia), PcehrJobs.Admitted.AddDays(-7), PcehrJobs.User)).HipsResponse.Status);
        }

        /// <summary>
        /// A new proxy per call, built from the "PCEHR" endpoint name.
        /// </summary>
        private static T Call<T>(Func<PCEHRProxy, T> call)
        {
            return Backend.Call(new PCEHRProxy("PCEHR"), call);
        }
    }
}
