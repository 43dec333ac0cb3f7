/*
 * Exercises the level 1A discharge summary built around a PDF for an admitted patient. The first
 * test gains PCEHR access, uploads through PcehrV2, checks that the queue item completes, then
 * creates a second summary through the CDA service and checks that it shares the set id yet has a
 * new document id. Both tests then check that an admission time a week before the real one faults.
 * Upload holds the one request shape that the refusal cases vary.
 */
using System;
using System.Linq;
using System.ServiceModel;
using HIPS.Client.Proxy;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.ServiceContracts.Cda.Message;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.Fault;
using HIPS.ServiceContracts.Pcehr.Message;
using HIPS.SMD.Tests;
using Xunit;

namespace HIPS.AppServer.Tests
{
    /// <summary>
    /// The level 1A discharge summary made around a PDF document for a patient's admission: uploaded through the PCEHR
    /// service (version 2), which places it on the PCEHR queue, and made without upload through the CDA service.
    /// </summary>
    [Collection("Backend")]
    public class DischargeSummaryJobTests
    {
        [Fact]
        public void MakesAndUploadsADischargeSummaryAndMakesOneWithoutUpload()
        {
            string mrn = PcehrJobs.AdmitOlivia();
            // The version 1 call takes the identifier from PcehrJobs.Mrn, while the version 2
            // calls below take the DTO form from DtoMrn.
            Backend.Call(new PCEHRProxy("PCEHR"), p => p.GainAccessWithOutCode(PcehrJobs.Mrn(mrn), PcehrJobs.User));

            var uploaded = Backend.Call(new PcehrV2Proxy("PcehrV2"), p => p.UploadOrSupersedeDischargeSummaryLevel1A(new UploadDischargeSummaryLevel1ARequest
            {
                User = PcehrJobs.V2User, PdfDocument = PcehrJobs.Pdf, PatientIdentifier = PcehrJobs.DtoMrn(mrn), CdaHeaderMetadata = PcehrJobs.Header()
            }));
            Assert.Equal(ResponseStatus.Success, uploaded.Status);
            Assert.Equal(PcehrJobs.Pdf, uploaded.Data.Attachments.Single(a => a.FileName == "content.pdf").Content);
            // The queue entry is looked up by MRN and by the document id read from the returned
            // XML, and it must have reached Complete.
            string documentId = PcehrJobs.DocumentId(uploaded.Data.CdaDocumentXmlBytes);
            Assert.Equal((int)QueueStatus.Complete, PcehrJobs.Settled(mrn, documentId).QueueStatusId);

            var made = Backend.Call(new CdaProxy("Cda"), p => p.CreateDischargeSummaryLevel1A(new CreateDischargeSummaryLevel1ARequest
            {
                User = PcehrJobs.V2User, PdfDocument = PcehrJobs.Pdf, PatientIdentifier = PcehrJobs.DtoMrn(mrn), CdaHeaderMetadata = PcehrJobs.Header()
            }));
            Assert.Equal(ResponseStatus.Success, made.Status);
            // The CDA service reuses the set id of the document uploaded for this admission yet
            // issues a new document id.
            Assert.Equal(PcehrJobs.SetId(uploaded.Data.CdaDocumentXmlBytes), PcehrJobs.SetId(made.Data.CdaDocumentXmlBytes));
            Assert.NotEqual(documentId, PcehrJobs.DocumentId(made.Data.CdaDocumentXmlBytes));
            string text = System.Text.Encoding.UTF8.GetString(made.Data.CdaDocumentXmlBytes);
            // The patient's IHI must appear in the XML after the fixed prefix
            // 1.2.36.1.2001.1003.0.
            Assert.Contains("1.2.36.1.2001.1003.0." + PcehrJobs.OliviaIhi, text);
            Assert.Contains("18842-5", text);

            // The admission time is not that of the patient's admission: no episode, no summary.
            var header = PcehrJobs.Header();
            header.AdmissionDateTime = PcehrJobs.Admitted.AddDays(-7);
            // The fault is a ServiceOperationFault: the request is well formed and fails only in
            // processing.
            Assert.Throws<FaultException<ServiceOperationFault>>(() => Backend.Call(new CdaProxy("Cda"), p => p.CreateDischargeSummaryLevel1A(new CreateDischargeSummaryLevel1ARequest
            {
                User = PcehrJobs.V2User, PdfDocument = PcehrJobs.Pdf, PatientIdentifier = PcehrJobs.DtoMrn(mrn), CdaHeaderMetadata = header
            })));
        }

        [Fact]
        public void RefusesASummaryWithoutAPdfOrWithAnOverlongMrnAndOneForAnUnknownAdmissionOrPatient()
        {
            string mrn = PcehrJobs.AdmitOlivia();

            // A missing PDF fails contract validation, and the fault names PdfDocument among its
            // messages.
            var noPdf = Assert.Throws<FaultException<InvalidRequestFault>>(() => Upload(mrn, null, PcehrJobs.Header()));
            Assert.Contains(noPdf.Detail.Messages, m => m.Description.Contains("PdfDocument"));
            // An MRN value of 21 characters counts as too long, and the message names the field
            // Value.
            var overlong = Assert.Throws<FaultException<InvalidRequestFault>>(() => Upload(new string('M', 21), PcehrJobs.Pdf, PcehrJobs.Header()));
            Assert.Contains(overlong.Detail.Messages, m => m.Description.Contains("Value"));

            var header = PcehrJobs.Header();
            header.AdmissionDateTime = PcehrJobs.Admitted.AddDays(-7);
            // Unlike the two refusals above, these pass validation and fault in processing: a
            // week-early admission time, then an MRN made by Unique that no admission was recorded
            // under.
            Assert.Throws<FaultException<ServiceOperationFault>>(() => Upload(mrn, PcehrJobs.Pdf, header));
            Assert.Throws<FaultException<ServiceOperationFault>>(() => Upload(PcehrJobs.Unique("M"), PcehrJobs.Pdf, PcehrJobs.Header()));
        }

        /// <summary>
        /// Every argument is passed through unchanged, so a null pdf or an odd MRN reaches the
        /// service as given.
        /// </summary>
        private static UploadDischargeSummaryLevel1AResponse Upload(string mrn, byte[] pdf, HIPS.ServiceContracts.Common.DTO.CdaHeaderMetadata header)
        {
            return Backend.Call(new PcehrV2Proxy("PcehrV2"), p => p.UploadOrSupersedeDischargeSummaryLevel1A(new UploadDischargeSummaryLevel1ARequest
            {
                User = PcehrJobs.V2User, PdfDocument = pdf, PatientIdentifier = PcehrJobs.DtoMrn(mrn), CdaHeaderMetadata = header
            }));
        }
    }
}
