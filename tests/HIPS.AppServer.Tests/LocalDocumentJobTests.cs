/*
 * Uploads one document for a newly admitted patient through PcehrJobs and reads it back through
 * the version 1 PCEHR proxy. It checks the list of uploaded versions, with and without a set id
 * filter, and one version whose XML and PDF attachment must equal what was sent. The ids it
 * compares are taken from the uploaded CDA bytes by PcehrJobs.SetId and PcehrJobs.DocumentId.
 */
using System;
using System.Linq;
using HIPS.Client.Proxy;
using HIPS.CommonSchemas;
using HIPS.PcehrSchemas;
using HIPS.SMD.Tests;
using Xunit;

namespace HIPS.AppServer.Tests
{
    /// <summary>
    /// The documents the hospital uploaded, as the PCEHR service (version 1) reads them from the data store: the list
    /// of a patient's uploaded versions and one version with its package unpacked (its signature checked).
    /// </summary>
    [Collection("Backend")]
    public class LocalDocumentJobTests
    {
        [Fact]
        public void ListsAndGetsTheUploadedVersionsOfAPatient()
        {
            string mrn = PcehrJobs.AdmitOlivia();
            var patient = PcehrJobs.Mrn(mrn);
            // Access to the patient's record is gained before any of the document calls for this
            // patient are made.
            Call(p => p.GainAccessWithOutCode(patient, PcehrJobs.User));
            var document = PcehrJobs.Uploaded(mrn);
            string setId = PcehrJobs.SetId(document.CdaDocumentXmlBytes), documentId = PcehrJobs.DocumentId(document.CdaDocumentXmlBytes);

            var list = Call(p => p.ListUploadedDocuments(PcehrJobs.User, null, patient));
            Assert.Equal(HipsResponseIndicator.Success, list.HipsResponse.Status);
            LocalClinicalDocumentMetaData uploaded = list.DocumentList.Single();
            Assert.Equal(setId, uploaded.SourceSystemSetId);
            Assert.Equal(documentId, uploaded.SourceSystemDocumentId);
            Assert.Equal("18842-5", uploaded.DocumentTypeCode);
            Assert.Equal(PcehrJobs.Admitted, uploaded.AdmissionDate);
            Assert.Equal(LocalDocumentStatus.Success, uploaded.Status);
            // Filtering by the uploaded set id still finds exactly one version.
            Assert.Single(Call(p => p.ListUploadedDocuments(PcehrJobs.User, setId, patient)).DocumentList);

            var got = Call(p => p.GetLocalUploadedDocument(PcehrJobs.User, setId, documentId, patient));
            Assert.Equal(HipsResponseIndicator.Success, got.HipsResponse.Status);
            // The returned bytes equal the uploaded CDA, so unpacking the stored package gives
            // back the same document.
            Assert.Equal(document.CdaDocumentXmlBytes, got.Document);
            Assert.Equal(PcehrJobs.Pdf, got.Attachments.Single(a => a.FileName == "content.pdf").Contents);
            Assert.Equal(documentId, got.LocalClinicalDocumentMetaData.SourceSystemDocumentId);

            // A version of the set that was never uploaded.
            var missing = Call(p => p.GetLocalUploadedDocument(PcehrJobs.User, setId, Guid.NewGuid().ToString(), patient));
            // An unknown document id in a known set gives a non-success status and no document,
            // rather than a fault.
            Assert.NotEqual(HipsResponseIndicator.Success, missing.HipsResponse.Status);
            Assert.Null(missing.Document);
        }

        [Fact]
        public void FindsNoDocumentsOfAPatientWithoutUploadsOrOfAnUnknownPatient()
        {
            var patient = PcehrJobs.Mrn(PcehrJobs.AdmitOlivia());
            var none = Call(p => p.ListUploadedDocuments(PcehrJobs.User, null, patient));
            Assert.Equal(HipsResponseIndicator.Success, none.HipsResponse.Status);
            // DocumentList may come back null when nothing was uploaded, so null is counted as
            // empty.
            Assert.Empty(none.DocumentList ?? new System.Collections.Generic.List<LocalClinicalDocumentMetaData>());

            var unknown = Call(p => p.ListUploadedDocuments(PcehrJobs.User, null, PcehrJobs.Mrn(PcehrJobs.Unique("M"))));
            // An MRN that was never admitted gives PatientNotFound rather than an empty success.
            Assert.Equal(HipsResponseIndicator.PatientNotFound, unknown.HipsResponse.Status);
        }

        private static T Call<T>(Func<PCEHRProxy, T> call)
        {
            return Backend.Call(new PCEHRProxy("PCEHR"), call);
        }
    }
}
