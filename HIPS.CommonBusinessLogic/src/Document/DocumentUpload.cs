using System;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Transactions;
using HIPS.Common.DataStore.DataAccess;
using HIPS.CommonBusinessLogic.Ihi;
using HIPS.CommonBusinessLogic.Pcehr;
using HIPS.CommonBusinessLogic.Singleton;
using HIPS.CommonSchemas;
using HIPS.IhiSchemas.Schemas;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.PcehrQueueLogic;
using HIPS.PcehrSchemas;
using Torvirix.VendorLibrary.PCEHR;
using Torvirix.VendorLibrary.PCEHR.DocumentRepository;
using PcehrAccessHelpers = HIPS.CommonBusinessLogic.Pcehr.Helpers;

namespace HIPS.CommonBusinessLogic.Document
{
    /// <summary>
    /// Carries out an upload taken from the queue: uploads the signed package to the PCEHR as a
    /// new document, or as a new version that supersedes the latest version of the document set,
    /// and records the outcome.
    /// </summary>
    public class DocumentUpload
    {
        /// <summary>
        /// The name of the document repository's upload service under the PCEHR address.
        /// </summary>
        private const string ServiceName = "uploadDocument";

        private readonly QueuedUploadOperation operation;

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentUpload"/> class.
        /// </summary>
        /// <param name="operation">The upload that is stored in the queue.</param>
        public DocumentUpload(QueuedUploadOperation operation)
        {
            this.operation = operation;
        }

        /// <summary>
        /// Runs one queued upload. Returning normally leaves the queue item finished, either
        /// completed or failed. Throwing InvalidOperationException leaves it pending, for the queue
        /// to try again later: while an earlier operation on the document set is pending, while
        /// the patient's IHI is stale, or when the PCEHR is unavailable for a time.
        /// </summary>
        public void PerformUpload()
        {
            DocumentQueueTransactionHandler handler = new DocumentQueueTransactionHandler(operation.User);
            PcehrMessageQueueDl queueDl = new PcehrMessageQueueDl(operation.User);
            PcehrMessageQueue itemInQueue;
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                if (!queueDl.Get(operation.PendingItem.PcehrMessageQueueId.Value, out itemInQueue))
                {
                    throw new InvalidOperationException();
                }
            }

            // An item that is no longer pending (completed or failed meanwhile) is left as it is.
            if (itemInQueue.QueueStatusId != (int)QueueStatus.Pending)
            {
                string detail = string.Format(Pcehr.ResponseStrings.OperationAbortedDetail, operation.PendingItem.PcehrMessageQueueId, operation.PendingItem.QueueOperationName, operation.SourceSystemSetId, operation.PatientIdentifier, operation.Hospital.Description);
                handler.UpdateEventLog(Pcehr.ResponseStrings.InfoQueuedOperationAborted, new Exception(detail), operation.User, LogMessage.PCEHR_QueueAbortedOperation);
                return;
            }

            // Operations on one document set reach the PCEHR in the order they were queued.
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                if (queueDl.CountEarlierPendingMessages(operation.SourceSystemSetId, operation.PendingItem.DateCreated, operation.PendingItem.Id) > 0)
                {
                    string detail = string.Format(Pcehr.ResponseStrings.OperationOutOfOrderUpload, operation.PendingItem.PcehrMessageQueueId, operation.PendingItem.QueueOperationName, operation.SourceSystemSetId, operation.PatientIdentifier, operation.Hospital.Description);
                    handler.UpdateEventLog(Pcehr.ResponseStrings.InfoQueuedOperationRetriedDueToMessagesOutofOrder, new Exception(detail), operation.User, LogMessage.PCEHR_QueueOperatioInProgressProceedingToNextOperation);
                    throw new InvalidOperationException();
                }
            }

            IhiSearchResponse ihiResponse;
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                ihiResponse = new PatientIhiValidation().GetValidatedIhi(operation.PatientIdentifier, operation.Hospital, operation.User, operation.PatientMaster, null);
            }

            if (ihiResponse.HipsResponse.Status == HipsResponseIndicator.TryItLater)
            {
                handler.UpdateEventLog(Pcehr.ResponseStrings.InfoUploadWithStaleIhiBeingRetried, new Exception(ihiResponse.HipsResponse.HipsErrorMessage), operation.User, LogMessage.StaleIhiReturned);
                throw new InvalidOperationException(Pcehr.ResponseStrings.InfoUploadWithStaleIhiBeingRetried);
            }

            if (ihiResponse.HipsResponse.Status == HipsResponseIndicator.Success)
            {
                new PatientAccess(operation.User).ValidateLocalIhiInformation(operation.PatientMaster, ihiResponse.HipsResponse);
            }

            if (ihiResponse.HipsResponse.Status != HipsResponseIndicator.Success)
            {
                Fail(handler, ihiResponse.HipsResponse.HipsErrorMessage);
                return;
            }

            // The new version supersedes the latest version of the set, when the set has one.
            ClinicalDocument document;
            ClinicalDocumentVersion latestVersion = null;
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                document = new ClinicalDocumentDl(operation.User).Get(operation.Episode.EpisodeId.Value, operation.SourceSystemSetId);
                ClinicalDocumentVersion version;
                if (document.ClinicalDocumentId.HasValue && new ClinicalDocumentVersionDl(operation.User).GetLatestVersion(document.ClinicalDocumentId.Value, out version))
                {
                    latestVersion = version;
                }
            }

            HipsResponse response = Upload(latestVersion);
            // A success with warnings (such as a duplicate of a document already uploaded) counts as
            // a success; a failure the PCEHR expects to pass leaves the item to be tried again.
            switch (response.Status)
            {
                case HipsResponseIndicator.Success:
                case HipsResponseIndicator.WarningUserActionRequired:
                    operation.PendingItem.QueueStatusId = (int)QueueStatus.Complete;
                    document.EpisodeId = operation.Episode.EpisodeId.Value;
                    document.DocumentTypeId = operation.DocumentType.DocumentTypeId.Value;
                    document.SourceSystemSetId = operation.SourceSystemSetId;
                    document.ClinicalDocumentStatusId = (int)ClinicalStatus.Active;
                    document.RemovalReasonId = null;
                    document.RemovedDate = null;
                    handler.SaveAfterSuccessfulUpload(document, latestVersion, operation);
                    break;

                case HipsResponseIndicator.SystemProblemRetryMayBeRequired:
                    handler.UpdateEventLog(Pcehr.ResponseStrings.PcehrSystemTemporarilyUnavailable, new Exception(response.ToString()), operation.User, LogMessage.PcehrTemporarilyUnavailable);
                    throw new InvalidOperationException();

                default:
                    operation.PendingItem.QueueStatusId = (int)QueueStatus.Failed;
                    handler.UpdateOperationForFailure(operation.PendingItem);
                    break;
            }

            // An upload made from an HL7 message is acknowledged to the system that sent it.
            if (operation.HL7MessageLogId.HasValue)
            {
                handler.PlaceAcknowledgementOnQueue(operation.PendingItem, operation.HL7MessageLogId.Value);
            }
        }

        /// <summary>
        /// Uploads the package, as a replacement of the latest version when there is one, and
        /// audits the call. The request, the response and the outcome are put on the queue item.
        /// </summary>
        private HipsResponse Upload(ClinicalDocumentVersion latestVersion)
        {
            DocumentFormat format = ListSingleton.Instance.AllDocumentFormats.FirstOrDefault(f => f.Code == operation.DocumentFormatCode);
            string formatName = format == null ? null : format.Description;
            CommonPcehrHeader header = PcehrAccessHelpers.GetHeader(operation.PatientIdentifier, operation.PatientMaster.Ihi, operation.User, operation.Hospital);
            X509Certificate2 certificate = PcehrAccessHelpers.GetConnectionCertificate(operation.Hospital);
            ServicePointManager.ServerCertificateValidationCallback = DocumentHelper.ValidateServiceCertificate;
            UploadDocumentClient client = new UploadDocumentClient(DocumentHelper.GetServiceUri(ServiceName), certificate, certificate);
            HipsResponse response;
            try
            {
                response = DocumentHelper.InvokePcehr(() =>
                {
                    ProvideAndRegisterDocumentSetRequestType request = latestVersion == null
                        ? client.CreateRequestForNewDocument(operation.Package, operation.DocumentFormatCode, formatName, HealthcareFacilityTypeCodes.Hospitals, PracticeSettingTypes.GeneralHospital)
                        : client.CreateRequestForReplacement(operation.Package, operation.DocumentFormatCode, formatName, HealthcareFacilityTypeCodes.Hospitals, PracticeSettingTypes.GeneralHospital, RepositoryDocumentId(latestVersion.SourceSystemDocumentId));
                    RegistryResponseType answer = client.UploadDocument(header, request);
                    return DocumentHelper.ToHipsResponse(answer.status, answer.RegistryErrorList);
                });
            }
            finally
            {
                client.Close();
            }

            operation.PendingItem.Request = client.SoapMessages.SoapRequest;
            operation.PendingItem.Response = client.SoapMessages.SoapResponse;
            operation.PendingItem.Details = response.ToString();
            PcehrAccessHelpers.InsertAudit(operation.PatientMaster, operation.User, operation.Hospital, AuditOperationNames.UploadDocument, response, client.SoapMessages);
            return response;
        }

        /// <summary>
        /// The id by which the PCEHR repository knows a document: the OID form of a document id
        /// that is a GUID, else the id as it is.
        /// </summary>
        private string RepositoryDocumentId(string documentId)
        {
            Guid guid;
            if (operation.DocumentType.RepositoryId == (int)RepositoryType.Repository.Torvirix && Guid.TryParseExact(documentId, "D", out guid))
            {
                return XdsMetadataHelper.UuidToOid(documentId);
            }

            return documentId;
        }

        /// <summary>
        /// Marks the queue item failed for good with the reason, and acknowledges an HL7 message
        /// the document came in.
        /// </summary>
        private void Fail(DocumentQueueTransactionHandler handler, string reason)
        {
            operation.PendingItem.QueueStatusId = (int)QueueStatus.Failed;
            operation.PendingItem.Details = reason;
            handler.UpdateOperationForFailure(operation.PendingItem);
            if (operation.HL7MessageLogId.HasValue)
            {
                handler.PlaceAcknowledgementOnQueue(operation.PendingItem, operation.HL7MessageLogId.Value);
            }
        }
    }
}
