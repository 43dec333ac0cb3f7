/*
 * Exercises two data access classes against the store. The first is the HL7 message log, through
 * insert, lookup by sender and control id, the query for earlier pending messages, update and
 * delete. The second is the clinical documents of an episode together with their uploaded
 * versions. Each test builds its own hospital, patient and episode rows with Store helpers and
 * unique identifiers, so the tests don't depend on one another. Version rows are inserted directly
 * in SQL so the test can set which version is superseded.
 */
using System;
using System.Linq;
using HIPS.PcehrDataStore.Schemas;
using Xunit;

namespace HIPS.PcehrDataStore.DataAccess.Tests
{
    /// <summary>
    /// The HL7 message log and the clinical documents uploaded for an episode.
    /// </summary>
    public class MessageAndDocumentTests
    {
        [Fact]
        public void HL7MessageIsLoggedFoundUpdatedAndDeleted()
        {
            int hospitalId = Store.Hospital();
            var sent = new DateTime(2024, 3, 1, 10, 30, 0);
            // The control id is unique per run. The lookup by sending application, facility,
            // control id and message time therefore matches only this row.
            var log = new HL7MessageLog { HospitalID = hospitalId, HospitalPatientIdentifier = "MRN1", SendingApplication = "PAS", SendingFacility = "FAC", MessageControlId = Store.Unique(10), DateTimeOfMessage = sent, QueueStatusId = 3, FullMessage = "MSH|" };
            var dl = new HL7MessageLogDl(Store.User);
            // Insert fills HL7MessageLogId, which the later Get and Delete rely on.
            Assert.True(dl.Insert(log));

            HL7MessageLog found;
            Assert.True(dl.Get("PAS", "FAC", log.MessageControlId, sent, out found));
            Assert.Equal(log.HL7MessageLogId, found.HL7MessageLogId);
            // The query returns only messages strictly before the given time. A cut-off one minute
            // after the message finds it, while the message's own time doesn't.
            Assert.Single(dl.GetEarlierPendingForPatient("MRN1", hospitalId, sent.AddMinutes(1), true));
            Assert.Empty(dl.GetEarlierPendingForPatient("MRN1", hospitalId, sent, true));

            // Once the queue status changes from 3 to 2, the message no longer comes back as
            // pending, even with a cut-off a day ahead.
            found.QueueStatusId = 2;
            Assert.True(dl.Update(found));
            Assert.Empty(dl.GetEarlierPendingForPatient("MRN1", hospitalId, DateTime.Now.AddDays(1), false));
            Assert.True(dl.Delete(found));
            // After the delete, Get by id returns an item whose id is null, not a null item.
            Assert.Null(dl.Get(found.HL7MessageLogId.Value).HL7MessageLogId);
        }

        [Fact]
        public void ClinicalDocumentIsSavedAndItsUploadedVersionsListed()
        {
            int hospitalId = Store.Hospital();
            int patientId = Store.Scalar("insert into hips.HospitalPatient (HospitalId, PatientMasterId, Mrn) values (@p0, @p1, 'MRN2') returning PatientId", hospitalId, Store.PatientMaster(new DateTime(1960, 1, 1)));
            int episodeId = Store.Scalar("insert into hips.Episode (PatientId, EpisodeTypeId, AdmissionDate) values (@p0, 1, @p1) returning EpisodeId", patientId, new DateTime(2024, 1, 1));
            var setId = "SET" + Store.Unique(8);
            var dl = new ClinicalDocumentDl(Store.User);
            var document = new ClinicalDocument { EpisodeId = episodeId, DocumentTypeId = 1, SourceSystemSetId = setId };
            // The first save inserts the row and assigns ClinicalDocumentId. The second save of
            // the same object updates that row, so only one document of type 5 exists.
            Assert.True(dl.Save(document));
            document.DocumentTypeId = 5;
            Assert.True(dl.Save(document));
            Assert.Equal(document.ClinicalDocumentId, dl.GetAll(episodeId, 5).Single().ClinicalDocumentId);
            Assert.Equal(5, dl.GetBySetId(setId).DocumentTypeId);

            // V1 is marked superseded and V2 is not. The "returning 1" clause gives Scalar a value
            // to read.
            Store.Scalar("insert into hips.ClinicalDocumentVersion (ClinicalDocumentId, SourceSystemDocumentId, SupersededDate, Package) values (@p0, 'V1', @p1, @p2) returning 1", document.ClinicalDocumentId, DateTime.Now, new byte[] { 1 });
            Store.Scalar("insert into hips.ClinicalDocumentVersion (ClinicalDocumentId, SourceSystemDocumentId, Package) values (@p0, 'V2', @p1) returning 1", document.ClinicalDocumentId, new byte[] { 2 });

            System.Collections.Generic.List<LocalClinicalDocumentMetaData> versions;
            // Without a set id, only the current version is listed, here V2, together with its
            // document type's code.
            dl.ListLocalUploadedDocuments(patientId, out versions);
            Assert.Equal("V2", versions.Single().SourceSystemDocumentId);
            Assert.Equal("100.32001", versions.Single().DocumentTypeCode);
            // With the set id, superseded versions are listed too, so both versions come back.
            dl.ListLocalUploadedDocuments(patientId, out versions, setId);
            Assert.Equal(2, versions.Count);

            LocalClinicalDocument local;
            // Without a version id, the current version's package is returned. Naming V1 returns
            // the superseded version's package instead.
            Assert.Equal(HIPS.CommonSchemas.HipsResponseIndicator.Success, dl.GetLocalUploadedDocument(patientId, out local, setId).Status);
            Assert.Equal(new byte[] { 2 }, local.Package);
            dl.GetLocalUploadedDocument(patientId, out local, setId, "V1");
            Assert.Equal(new byte[] { 1 }, local.Package);
        }
    }
}
