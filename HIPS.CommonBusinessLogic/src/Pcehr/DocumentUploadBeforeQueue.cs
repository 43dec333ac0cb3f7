using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using HIPS.Common.DataStore.DataAccess;
using HIPS.CommonBusinessLogic.Cda;
using HIPS.CommonBusinessLogic.Ihi;
using HIPS.CommonBusinessLogic.Singleton;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.IhiSchemas.Schemas;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.PcehrQueueLogic;
using HIPS.PcehrSchemas;

namespace HIPS.CommonBusinessLogic.Pcehr
{
    /// <summary>
    /// Checks a CDA document, its patient and episode up front, packages and signs it, and then
    /// saves the upload (a new document, or a new version of the document set) to the queue,
    /// where DocumentUpload later carries it out.
    /// </summary>
    public class DocumentUploadBeforeQueue
    {
        private readonly QueuedUploadOperation operation;

        private readonly DateTime admissionDate;

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentUploadBeforeQueue"/> class.
        /// </summary>
        /// <param name="user">The user who asks for the upload.</param>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="admissionDate">The admission date of the episode the document belongs to.</param>
        /// <param name="cdaDocument">The CDA document.</param>
        /// <param name="attachments">The files the document refers to; null for none.</param>
        /// <param name="documentFormatCode">The format code of the document; null for the format of the document's type.</param>
        /// <param name="pendingItem">The queue item to carry the upload on (the item of the HL7 report the document was made from); null for a new one.</param>
        public DocumentUploadBeforeQueue(UserDetails user, PatientIdentifierBase patientIdentifier, DateTime admissionDate, byte[] cdaDocument, Attachment[] attachments, string documentFormatCode, PcehrMessageQueue pendingItem = null)
        {
            operation = new QueuedUploadOperation(user);
            operation.PatientIdentifier = patientIdentifier;
            operation.CdaDocument = cdaDocument;
            operation.Attachments = attachments ?? new Attachment[0];
            operation.DocumentFormatCode = documentFormatCode;
            operation.PendingItem = pendingItem ?? new PcehrMessageQueue();
            this.admissionDate = admissionDate;
        }

        /// <summary>
        /// Sets the log entry of the HL7 message the document was made from, which is
        /// acknowledged when the upload is done.
        /// </summary>
        /// <param name="hl7MessageLogId">The log entry.</param>
        public void SetHL7MessageLogId(int hl7MessageLogId)
        {
            operation.HL7MessageLogId = hl7MessageLogId;
        }

        /// <summary>
        /// Checks the document, the patient (with a validated IHI) and the episode, makes the
        /// signed package and places the upload on the queue.
        /// </summary>
        /// <returns>Success when the upload is on the queue; otherwise the reason it is not.</returns>
        public HipsResponse UploadOrSupersedeDocument()
        {
            XmlDocument xml = new XmlDocument { XmlResolver = null };
            try
            {
                xml.Load(new MemoryStream(operation.CdaDocument));
            }
            catch (XmlException ex)
            {
                return new HipsResponse(HipsResponseIndicator.InvalidCdaDocument, string.Format(ResponseStrings.InvalidCda, ex.Message));
            }

            XmlNamespaceManager namespaces = new XmlNamespaceManager(xml.NameTable);
            namespaces.AddNamespace(XmlStringMap.HL7V3NamespaceAbbreviation, XmlStringMap.HL7V3Namespace);
            namespaces.AddNamespace(XmlStringMap.AustralianCdaExtensionsV3NamespaceAbbreviation, XmlStringMap.AustralianCdaExtensionsV3Namespace);
            // CdaValidation reads the document with the prefixes x and ext.
            namespaces.AddNamespace("x", XmlStringMap.HL7V3Namespace);
            namespaces.AddNamespace("ext", XmlStringMap.AustralianCdaExtensionsV3Namespace);

            // A document without a set id is a set of its own.
            operation.SourceSystemDocumentId = InstanceIdentifier(xml.SelectSingleNode(XmlStringMap.DocumentIdXPath, namespaces));
            operation.SourceSystemSetId = InstanceIdentifier(xml.SelectSingleNode(XmlStringMap.DocumentSetIdXPath, namespaces)) ?? operation.SourceSystemDocumentId;
            if (operation.SourceSystemDocumentId == null)
            {
                return new HipsResponse(HipsResponseIndicator.InvalidCdaDocument, string.Format(ResponseStrings.InvalidCda, XmlStringMap.DocumentIdXPath));
            }

            XmlNode typeCode = xml.SelectSingleNode(XmlStringMap.DocumentTypeCodeXPath, namespaces);
            string code = typeCode == null || typeCode.Attributes[XmlStringMap.CodeAttributeName] == null ? null : typeCode.Attributes[XmlStringMap.CodeAttributeName].Value;
            operation.DocumentType = ListSingleton.Instance.AllDocumentTypes.FirstOrDefault(t => t.Code == code);
            if (operation.DocumentType == null)
            {
                return new HipsResponse(HipsResponseIndicator.ValidationFailed, ResponseStrings.UnknownDocumentTypeCode);
            }

            // Without a format code, the format of the document's type (the format of the same
            // name) is used.
            DocumentFormat format = operation.DocumentFormatCode == null
                ? ListSingleton.Instance.AllDocumentFormats.FirstOrDefault(f => f.Description == operation.DocumentType.Description)
                : ListSingleton.Instance.AllDocumentFormats.FirstOrDefault(f => f.Code == operation.DocumentFormatCode);
            if (format == null)
            {
                return new HipsResponse(HipsResponseIndicator.ValidationFailed, string.Format(ResponseStrings.DocumentFormatNotFound, operation.DocumentFormatCode));
            }

            operation.DocumentFormatCode = format.Code;

            HipsResponse response = LoadPatientEpisode();
            if (response.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            try
            {
                new CdaValidation().Validate(xml, namespaces, operation.DocumentType, operation.Hospital, operation.PatientMaster);
            }
            catch (Exception ex)
            {
                return new HipsResponse(HipsResponseIndicator.InvalidCdaDocument, string.Format(ResponseStrings.InvalidCda, ex.Message));
            }

            // A version already uploaded is not uploaded again.
            LocalClinicalDocument uploaded;
            new ClinicalDocumentDl(operation.User).GetLocalUploadedDocument(operation.HospitalPatient.PatientId.Value, out uploaded, operation.SourceSystemSetId, operation.SourceSystemDocumentId);
            if (uploaded.Package != null)
            {
                return new HipsResponse(HipsResponseIndicator.AlreadyExists, ResponseStrings.DuplicateSourceSystemDocumentId);
            }

            operation.Package = DocumentHelper.CreatePackage(operation.CdaDocument, operation.Attachments, Helpers.GetConnectionCertificate(operation.Hospital));
            return PlaceOperationOnQueue();
        }

        /// <summary>
        /// Fills Hospital, HospitalPatient, PatientMaster and Episode on the operation. An IHI
        /// that has become stale still lets the upload be queued; it is checked again when the
        /// upload is carried out.
        /// </summary>
        private HipsResponse LoadPatientEpisode()
        {
            PatientAccess patientAccess = new PatientAccess(operation.User);
            Hospital hospital;
            HipsResponse response = patientAccess.GetHospital(operation.PatientIdentifier, out hospital);
            if (response.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            HospitalPatient hospitalPatient;
            PatientMaster patientMaster;
            response = patientAccess.GetPatient(operation.PatientIdentifier, hospital, out hospitalPatient, out patientMaster, false);
            if (response.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            IhiSearchResponse ihiResponse = new PatientIhiValidation().GetValidatedIhi(operation.PatientIdentifier, hospital, operation.User, patientMaster, null);
            if (ihiResponse.HipsResponse.Status == HipsResponseIndicator.TryItLater)
            {
                EventLogger.WriteLog(ResponseStrings.InfoUploadQueuedWithStaleIhi, new Exception(ihiResponse.HipsResponse.HipsErrorMessage), operation.User, LogMessage.StaleIhiReturned);
            }
            else if (ihiResponse.HipsResponse.Status != HipsResponseIndicator.Success)
            {
                return ihiResponse.HipsResponse;
            }
            else
            {
                patientAccess.ValidateLocalIhiInformation(patientMaster, response);
                if (response.Status != HipsResponseIndicator.Success && patientMaster.IhiRecordStatusId != (int)IhiRecordStatus.Provisional)
                {
                    return response;
                }
            }

            // A new version goes to the episode that holds its set; the first version of a set to
            // the episode admitted at the time.
            Episode episode = patientAccess.GetEpisodeWithoutCancelled(operation.PatientIdentifier, admissionDate, hospitalPatient, operation.SourceSystemSetId)
                ?? patientAccess.GetEpisodeWithoutCancelled(operation.PatientIdentifier, admissionDate, hospitalPatient, null);
            if (episode == null)
            {
                return new HipsResponse(HipsResponseIndicator.EpisodeNotFound, ResponseStrings.CouldNotRetrieveEpisode);
            }

            operation.Hospital = hospital;
            operation.HospitalPatient = hospitalPatient;
            operation.PatientMaster = patientMaster;
            operation.Episode = episode;
            return new HipsResponse(HipsResponseIndicator.Success);
        }

        /// <summary>
        /// Makes the queue item (or takes over the one given) for the upload, serialises the
        /// upload into it, and saves and queues it.
        /// </summary>
        private HipsResponse PlaceOperationOnQueue()
        {
            operation.PendingItem.QueueOperationId = (int)QueueOperation.UploadOrSupersedeDocument;
            operation.PendingItem.QueueStatusId = (int)QueueStatus.Pending;
            operation.PendingItem.EpisodeId = operation.Episode.EpisodeId.Value;
            operation.PendingItem.SourceSystemSetId = operation.SourceSystemSetId;
            operation.PendingItem.SourceSystemDocumentId = operation.SourceSystemDocumentId;
            operation.PendingItem.SerialisedObject = null;

            using (MemoryStream stream = new MemoryStream())
            {
                new DataContractSerializer(typeof(QueuedUploadOperation)).WriteObject(stream, operation);
                operation.PendingItem.SerialisedObject = stream.ToArray();
            }

            return new DocumentQueueTransactionHandler(operation.User).SaveUploadOperationAndPlaceOnQueue(operation);
        }

        /// <summary>
        /// An instance identifier (id or set id) in the form root^extension, or the root alone.
        /// </summary>
        private static string InstanceIdentifier(XmlNode node)
        {
            if (node == null || node.Attributes[XmlStringMap.RootAttributeName] == null)
            {
                return null;
            }

            XmlAttribute extension = node.Attributes[XmlStringMap.ExtensionAttributeName];
            string root = node.Attributes[XmlStringMap.RootAttributeName].Value;
            return extension == null ? root : string.Format("{0}^{1}", root, extension.Value);
        }
    }
}
