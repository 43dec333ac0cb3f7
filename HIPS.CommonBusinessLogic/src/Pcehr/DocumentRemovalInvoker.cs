/*
 * Sends one remove-document request to the PCEHR and turns the reply into a queue outcome. Remove
 * builds the request header and client, and converts the document id where the repository needs
 * it. It then reduces the reply or any exception to a response code, a description and a
 * FaultAction. HandlePcehrResponse records the SOAP messages and details on the pending queue item
 * and writes an audit entry. It then maps the action to true, to false, or to an exception for
 * transient failures.
 */
using System;
using System.Linq;
using System.Net.Security;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Transactions;
using HIPS.CommonBusinessLogic.Singleton;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.CommonSchemas;
using HIPS.Configuration;
using HIPS.PcehrSchemas;
using Torvirix.VendorLibrary.PCEHR;
using Torvirix.VendorLibrary.PCEHR.RemoveDocument;
using HIPS.Common.DataStore.DataAccess;

namespace HIPS.CommonBusinessLogic.Pcehr
{
    /// <summary>
    /// Used to remove documents from the PCEHR.
    /// </summary>
    public partial class DocumentRemovalInvoker
    {
        /// <summary>
        /// Remove the document and audit as required.
        /// </summary>
        /// <returns>Success \ failure of the removal.</returns>
        public static bool Remove(QueuedRemoveOperation operation, string documentId)
        {
            // The header is built from the operation's patient master IHI, so PatientMaster must
            // already be set on the operation.
            CommonPcehrHeader header = Helpers.GetHeader(operation.PatientIdentifier, operation.PatientMaster.Ihi, operation.User, operation.Hospital);
            RemoveDocumentClient removeDocumentClient = CreateRemoveDocumentClient(operation);
            FaultAction outcome;

            HipsResponse pcehrResponse = new HipsResponse(HipsResponseIndicator.SystemError, null);

            try
            {
                // For the Torvirix repository, an id in the hyphenated GUID "D" format is
                // converted to an OID; ids in any other form are sent unchanged.
                if (operation.DocumentType.RepositoryId == (int)RepositoryType.Repository.Torvirix)
                {
                    Guid testGuid;
                    if (Guid.TryParseExact(documentId, "D", out testGuid))
                    {
                        documentId = XdsMetadataHelper.UuidToOid(documentId);
                    }
                }

                removeDocument document = new removeDocument
                {
                    documentID = documentId,
                    reasonForRemoval = operation.RemovalReason
                };

                removeDocumentResponse response = removeDocumentClient.RemoveDocument(
                    header,
                    document);

                pcehrResponse.ResponseCode = response.responseStatus.code;
                pcehrResponse.ResponseCodeDescription = response.responseStatus.description;
                pcehrResponse.ResponseCodeDetails = response.responseStatus.details;

                // The reply's status code and description decide the FaultAction, in the same way
                // as a fault's code and message do.
                outcome = FaultHelper.ClassifyMessages(pcehrResponse.ResponseCode, pcehrResponse.ResponseCodeDescription);

            }
            catch (FaultException<StandardErrorType> ex)
            {
                // A SOAP fault carries its code and message in StandardErrorType, and these are
                // classified like a normal reply.
                pcehrResponse.ResponseCode = ex.Detail.errorCode.ToString();
                pcehrResponse.ResponseCodeDescription = ex.Detail.message;
                outcome = FaultHelper.ClassifyMessages(pcehrResponse.ResponseCode, pcehrResponse.ResponseCodeDescription);
            }
            catch (Exception e)
            {
                // Any other exception uses its message as the code and the inner exception's
                // message, if there is one, as the description. A missing description is
                // classified as an empty string.
                pcehrResponse.ResponseCode = e.Message;
                if (e.InnerException != null)
                {
                    pcehrResponse.ResponseCodeDescription = e.InnerException.Message;
                }
                outcome =FaultHelper.ClassifyMessages(pcehrResponse.ResponseCode, pcehrResponse.ResponseCodeDescription ?? string.Empty);

            }
            finally
            {
                // The client is closed in every case, but its SoapMessages are still read
                // afterwards for the queue item and audit.
                removeDocumentClient.Close();
            }

            return HandlePcehrResponse(operation, removeDocumentClient.SoapMessages, pcehrResponse, outcome);
        }

        /// <summary>
        /// Records the SOAP exchange and details on the pending item and writes an audit entry
        /// before the outcome is decided, so transient failures are audited too.
        /// </summary>
        private static bool HandlePcehrResponse(QueuedRemoveOperation operation, SoapMessages soapMessages, HipsResponse pcehrResponse, FaultAction action)
        {

            // Overwrites the SystemError status that Remove started with.
            pcehrResponse.Status = FaultHelper.ConvertToHipsResponseIndicator(action);
            bool success;

            string errorCodeAndDetails = string.Format(
                ResponseStrings.ErrorCodeAndDetailsFormat,
                pcehrResponse.ResponseCode,
                pcehrResponse.ResponseCodeDescription
                );

            operation.PendingItem.Request = soapMessages.SoapRequest;
            operation.PendingItem.Response = soapMessages.SoapResponse;
            operation.PendingItem.Details = pcehrResponse.ToString();

            Helpers.InsertAudit(operation.PatientMaster, operation.User, operation.Hospital, AuditOperationNames.RemoveDocument, pcehrResponse, soapMessages);

            switch (action)
            {
                case FaultAction.Success:
                // A completed-with-warning outcome counts as success, so the document is still
                // marked removed locally.
                case FaultAction.CompletedWithWarning:
                    success = true;
                    operation.PendingItem.QueueStatusId = (int)QueueStatus.Complete;
                    break;

                // Throws instead of returning false, so the item is not marked Failed and
                // DocumentRemoval.Remove neither saves nor acknowledges.
                case FaultAction.TransientFailure:
                    using (new TransactionScope(TransactionScopeOption.Suppress))
                    {
                        EventLogger.WriteLog(ResponseStrings.PcehrSystemTemporarilyUnavailable, new Exception(errorCodeAndDetails), operation.User, LogMessage.PcehrTemporarilyUnavailable);
                    }
                    throw new InvalidOperationException();

                default:
                    // Any other action is a permanent failure; the caller then saves the Failed
                    // status and the details set above.
                    operation.PendingItem.QueueStatusId = (int)QueueStatus.Failed;
                    success = false;
                    break;
            }

            return success;
        }
    }
}
