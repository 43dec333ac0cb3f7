using System.Collections.Generic;
using System.Linq;
using System.Xml;
using HIPS.CommonBusinessLogic.Mapping;
using HIPS.CommonBusinessLogic.Pcehr;
using HIPS.CommonBusinessLogic.Service;
using HIPS.CommonBusinessLogic.Singleton;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.Cda;
using HIPS.CommonSchemas.Exceptions;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrSchemas;
using Torvirix.VendorLibrary.CDA.Common;
using Torvirix.VendorLibrary.CDA.Generator;
using Torvirix.VendorLibrary.Common;

namespace HIPS.CommonBusinessLogic.Cda
{
    /// <summary>
    /// Makes the CDA documents of a patient's episode that stand for an attached document (the
    /// level 1A discharge summary around its PDF) and records the documents made for an episode.
    /// </summary>
    public class DischargeSummaryService : BusinessServiceBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DischargeSummaryService"/> class.
        /// </summary>
        /// <param name="user">The user the documents are made for.</param>
        public DischargeSummaryService(UserDetails user)
            : base(user)
        {
        }

        /// <summary>
        /// Records that a document of the type is being made for the episode, with its format,
        /// before the document is generated.
        /// </summary>
        /// <param name="details">The details the document is made from.</param>
        /// <param name="documentType">The type of the document.</param>
        public void SaveDocumentDetails(CdaDocumentDetails details, DocumentType documentType)
        {
            CdaSetNumber cdaSetNumber;
            new PatientAccess(User).SaveCdaSetNumber(null, details.Metadata, details.Episode, documentType, details.DocumentFormatCode, out cdaSetNumber);
        }

        /// <summary>
        /// Makes the level 1A discharge summary of the patient's episode (the episode admitted at
        /// the admission time of the metadata) around the PDF, and queues its upload to the PCEHR.
        /// </summary>
        /// <param name="pdfDocument">The discharge summary as a PDF.</param>
        /// <param name="metadata">The header of the document: its authors, times and the patient's contact.</param>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="attachments">Further files the discharge summary refers to; null for none.</param>
        /// <returns>The details of the document, with the CDA document.</returns>
        public CdaDocumentDetails UploadDischargeSummaryLevel1A(byte[] pdfDocument, CdaHeaderMetadata metadata, PatientIdentifierBase patientIdentifier, List<CdaAttachment> attachments)
        {
            CdaDocumentDetails details = CreateDischargeSummaryLevel1A(pdfDocument, metadata, patientIdentifier, attachments);
            HipsResponse response = new DocumentUploadBeforeQueue(User, patientIdentifier, metadata.AdmissionDateTime, details.CdaDocumentXmlBytes, details.Attachments.Map<Attachment[]>(), details.DocumentFormatCode).UploadOrSupersedeDocument();
            if (response.Status != HipsResponseIndicator.Success)
            {
                throw new HipsResponseException(response);
            }

            details.Status = response;
            return details;
        }

        /// <summary>
        /// Makes the level 1A discharge summary of the patient's episode (the episode admitted at
        /// the admission time of the metadata) around the PDF, without uploading it.
        /// </summary>
        /// <param name="pdfDocument">The discharge summary as a PDF.</param>
        /// <param name="metadata">The header of the document: its authors, times and the patient's contact.</param>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="attachments">Further files the discharge summary refers to; null for none.</param>
        /// <returns>The details of the document, with the CDA document.</returns>
        public CdaDocumentDetails CreateDischargeSummaryLevel1A(byte[] pdfDocument, CdaHeaderMetadata metadata, PatientIdentifierBase patientIdentifier, List<CdaAttachment> attachments)
        {
            CdaDocumentDetails details = new CdaDocumentDetails { Metadata = metadata, PatientIdentifier = patientIdentifier };
            PatientAccess patientAccess = new PatientAccess(User);
            Hospital hospital;
            details.Status = patientAccess.GetHospital(patientIdentifier, out hospital);
            if (details.Status.Status != HipsResponseIndicator.Success)
            {
                throw new HipsResponseException(details.Status);
            }

            HospitalPatient hospitalPatient;
            PatientMaster patientMaster;
            details.Status = patientAccess.GetPatient(patientIdentifier, hospital, out hospitalPatient, out patientMaster, false);
            if (details.Status.Status != HipsResponseIndicator.Success)
            {
                throw new HipsResponseException(details.Status);
            }

            details.Hospital = hospital;
            details.HospitalPatient = hospitalPatient;
            details.PatientMaster = patientMaster;
            details.Mrn = hospitalPatient.Mrn;
            details.Episode = patientAccess.GetEpisodeWithoutCancelled(patientIdentifier, metadata.AdmissionDateTime, hospitalPatient, null);
            if (details.Episode == null)
            {
                throw new HipsResponseException(new HipsResponse(HipsResponseIndicator.EpisodeNotFound, Pcehr.ResponseStrings.CouldNotRetrieveEpisode));
            }

            // The patient's first contact detail is used when the metadata names none.
            if (metadata.PatientContactDetails == null)
            {
                metadata.PatientContactDetails = patientMaster.Contacts.FirstOrDefault(c => !string.IsNullOrEmpty(c.Detail)).Map<ElectronicCommunicationDetail>();
            }

            // A provider named without an employer works for the hospital's organisation.
            foreach (var provider in new[] { metadata.DocumentAuthor, metadata.ResponsibleHealthProfessional, metadata.LegalAuthenticator })
            {
                if (provider != null && provider.EmployerHpio == null && provider.EmployerName == null)
                {
                    provider.EmployerHpio = hospital.HpiO;
                    provider.EmployerName = hospital.HpioName;
                }
            }

            // The PDF is the document the CDA document stands for, so it comes first.
            details.Attachments = new List<CdaAttachment> { new CdaAttachment { AttachmentType = AttachmentType.EncapsulatedPdf, Content = pdfDocument, FileName = "content.pdf" } };
            if (attachments != null)
            {
                details.Attachments.AddRange(attachments);
            }

            IndividualName legalName = patientMaster.LegalName.Map<IndividualName>();
            IndividualName currentName = patientMaster.CurrentName.Map<IndividualName>();
            legalName.Usage = IndividualNameUsage.Legal;
            currentName.Usage = IndividualNameUsage.UsualOrKnownBy;
            details.PatientNames = new List<IndividualName> { legalName };
            if (legalName.IsMateriallyDifferentFrom(currentName))
            {
                details.PatientNames.Add(currentName);
            }

            DocumentType documentType = ListSingleton.Instance.AllDocumentTypes.Single(t => t.Code == DocumentTypeCodes.DischargeSummary);
            DocumentFormat format = ListSingleton.Instance.AllDocumentFormats.FirstOrDefault(f => f.Description == documentType.Description);
            details.DocumentFormatCode = format == null ? null : format.Code;
            SaveDocumentDetails(details, documentType);

            XmlDocument cdaDocument;
            try
            {
                cdaDocument = CDAGenerator.GenerateDischargeSummaryLevel1A(details.Map<DischargeSummaryLevel1A>());
            }
            catch (ValidationException ex)
            {
                throw new HipsResponseException(new HipsResponse(HipsResponseIndicator.InvalidCdaDocument, ex.GetMessagesString()));
            }

            details.CdaDocumentXmlBytes = CdaDocumentBytes(cdaDocument);
            return details;
        }

        /// <summary>
        /// The CDA document as UTF-8 bytes without a byte order mark.
        /// </summary>
        private static byte[] CdaDocumentBytes(XmlDocument cdaDocument)
        {
            using (var stream = new System.IO.MemoryStream())
            {
                XmlWriterSettings settings = new XmlWriterSettings { Encoding = new System.Text.UTF8Encoding(false) };
                using (XmlWriter writer = XmlWriter.Create(stream, settings))
                {
                    cdaDocument.Save(writer);
                }

                return stream.ToArray();
            }
        }
    }
}
