/*
 * Carries out one queued document removal against the PCEHR and records the outcome on its queue
 * item. Remove runs a fixed series of gates: the queue item must still be Pending, no earlier
 * pending message may exist for the same document set, and the patient's IHI must validate. It
 * then loads the local document and its latest version and calls DocumentRemovalInvoker.Remove
 * with that version's source-system document id. The QueuedRemoveOperation given to the
 * constructor is shared by every step and updated in place. Outcomes either persist through
 * DocumentQueueTransactionHandler or surface as InvalidOperationException, which this class raises
 * without writing the queue item.
 */
using HIPS.CommonBusinessLogic.Ihi;
using HIPS.CommonBusinessLogic.Singleton;
using HIPS.Common.DataStore.DataAccess;

using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.IhiSchemas.Schemas;

using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.PcehrDataStore.DataAccess;

using HIPS.PcehrSchemas;
using HIPS.PcehrQueueLogic;

using Torvirix.VendorLibrary.PCEHR;
using Torvirix.VendorLibrary.PCEHR.RemoveDocument;

using System;
using System.Linq;
using System.ServiceModel;
using System.Transactions;
using System.Collections.Generic;
using System.ServiceModel.Channels;

namespace HIPS.CommonBusinessLogic.Pcehr
{
    /// <summary>
    /// Handles removing a document that is on the queue or has already been successfully
    /// added from the queue.
    /// </summary>
    public class DocumentRemoval
    {
        /// <summary>
        /// This is the operation being processed. Remove and the invoker write its status, details
        /// and document type, and DocumentQueueTransactionHandler persists it.
        /// </summary>
        private QueuedRemoveOperation operation;
        /// <summary>
        /// Built with the operation's user; it supplies the document and version data access used
        /// by Remove.
        /// </summary>
        private PatientAccess patientAccess;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="operation">The remove operation that is stored in the queue and used
        /// to centralise all information related to a remove operation</param>
        public DocumentRemoval(QueuedRemoveOperation operation)
        {
            this.operation = operation;
            patientAccess = new PatientAccess(operation.User);
        }
        
        /// <summary>
        /// Each early exit leaves a different trace. A non-pending item is only logged, an
        /// out-of-order or stale-IHI case throws, and an IHI failure or missing document marks the
        /// item Failed and saves it.
        /// </summary>
        public void Remove()
        {
            //Check to see that this Removal operation is still pending
            if(!IsRemovalOperationStillPending())
            {
                // Any status other than Pending means the removal is skipped; only an event log
                // entry is written and the queue item is not touched.
                string eventLogDetail = string.Format(ResponseStrings.OperationAbortedDetail, operation.PendingItem.PcehrMessageQueueId, operation.PendingItem.QueueOperationName, operation.SourceSystemSetId, operation.PatientIdentifier, operation.Hospital.Description);
                EventLogger.WriteLog(ResponseStrings.InfoQueuedOperationAborted, new Exception(eventLogDetail), operation.User, LogMessage.PCEHR_QueueAbortedOperation);
                return;
            }

            //Check to see if there are any other pending message for this patient which have been placed on the queue before this remove operation

            PcehrMessageQueueDl messageQueueDl = new PcehrMessageQueueDl(operation.User);

            // Suppress runs the count outside any ambient transaction, so this read is not
            // enlisted in the caller's transaction.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // Earlier pending messages for the same set id come first, counted by creation
                // date and id; removing now could act ahead of an operation queued before this
                // one.
                if (messageQueueDl.CountEarlierPendingMessages(operation.SourceSystemSetId, operation.PendingItem.DateCreated, operation.PendingItem.Id) > 0)
                {
                    string detail = string.Format(ResponseStrings.OperationOutOfOrderRemove, operation.PendingItem.PcehrMessageQueueId, operation.PendingItem.QueueOperationName, operation.SourceSystemSetId, operation.PatientIdentifier, operation.Hospital.Description);
                    EventLogger.WriteLog(ResponseStrings.InfoQueuedOperationRetriedDueToMessagesOutofOrder, new Exception(detail), operation.User, LogMessage.PCEHR_QueueOperatioInProgressProceedingToNextOperation);
                    // Throwing instead of marking the item Failed leaves its stored status as
                    // Pending.
                    throw new InvalidOperationException();
                }
            }

            //Check IHI and Patient/Episode details are still valid
            PatientIhiValidation patientIhiValidation = new PatientIhiValidation();

            IhiSearchResponse ihiResponse;

            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                ihiResponse = patientIhiValidation.GetValidatedIhi(
                    operation.PatientIdentifier,
                    operation.Hospital,
                    operation.User,
                    operation.PatientMaster,
                    null
                    );
            }

            // A stale IHI that cannot be refreshed yet throws and leaves the item Pending. The log
            // write is also kept out of the ambient transaction.
            if (ihiResponse.HipsResponse.Status == HipsResponseIndicator.TryItLater)
            {
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
                {
                    EventLogger.WriteLog(ResponseStrings.InfoRemovalWithStaleIhiBeingRetried, new Exception(ihiResponse.HipsResponse.HipsErrorMessage), operation.User, LogMessage.PcehrRemovalWithStaleIhi);
                }
                throw new InvalidOperationException(ResponseStrings.InfoRemovalWithStaleIhiBeingRetried);
            }

            // Any other non-success IHI result is final: the item is marked Failed with the IHI
            // error message and saved.
            if (ihiResponse.HipsResponse.Status != HipsResponseIndicator.Success)
            {
                operation.PendingItem.QueueStatusId = (int)QueueStatus.Failed;
                operation.PendingItem.Details = ihiResponse.HipsResponse.HipsErrorMessage;
                DocumentQueueTransactionHandler dqth = new DocumentQueueTransactionHandler(operation.User);
                dqth.UpdateOperationForFailure(operation.PendingItem);
                return;
            }

            // The same response object is passed in here and its status is checked again below, so
            // that check sees its state after this call.
            this.patientAccess.ValidateLocalIhiInformation(operation.PatientMaster, ihiResponse.HipsResponse);

            if (ihiResponse.HipsResponse.Status != HipsResponseIndicator.Success)
            {
                operation.PendingItem.QueueStatusId = (int)QueueStatus.Failed;
                operation.PendingItem.Details = ihiResponse.HipsResponse.HipsErrorMessage;
                DocumentQueueTransactionHandler dqth = new DocumentQueueTransactionHandler(operation.User);
                dqth.UpdateOperationForFailure(operation.PendingItem);
                return;
            }

            //Get Document, Document version and Hospital
            ClinicalDocument document;
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The local document is found by episode id together with the source-system set
                // id.
                document = patientAccess.DocumentDataAccess.Get((int)operation.Episode.EpisodeId, operation.SourceSystemSetId);
            }

            // A missing document, or one without a database id, cannot be removed, so the item is
            // failed with a not-found message naming the set id.
            if (document == null || !document.ClinicalDocumentId.HasValue)
            {
                string eventLogDetail = string.Format(ResponseStrings.DocumentNotFoundFormat, operation.SourceSystemSetId);
                operation.PendingItem.Details = eventLogDetail;
                operation.PendingItem.QueueStatusId = (int)QueueStatus.Failed;
                DocumentQueueTransactionHandler documentQueueTransactionHandler = new DocumentQueueTransactionHandler(operation.User);
                documentQueueTransactionHandler.UpdateOperationForFailure(operation.PendingItem);
                return;
            }

            // Stored on the operation because DocumentRemovalInvoker.Remove reads its RepositoryId
            // to decide whether to convert the document id.
            operation.DocumentType =
                ListSingleton.Instance.AllDocumentTypes.FirstOrDefault(a => a.DocumentTypeId == document.DocumentTypeId);

            ClinicalDocumentVersion version;
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Suppress))
            {
                // The queued item was stored with no document id, so the id sent to the PCEHR
                // comes from the latest version's SourceSystemDocumentId.
                patientAccess.VersionDataAccess.GetLatestVersion((int)document.ClinicalDocumentId, out version);
            }
            
            string documentId = version.SourceSystemDocumentId;

            //Remove document
            bool success = DocumentRemovalInvoker.Remove(operation, documentId);

            //If the operation succeeded then update the database with the success
            if (success)
            {
                // On success the local document is marked Removed, with the reason and the current
                // local time, then saved together with the operation.
                document.ClinicalDocumentStatusId = (int)ClinicalStatus.Removed;
                // The PCEHR reason value is converted by name, ignoring case: incorrectPatient
                // becomes RemovalReason.IncorrectPatient and enteredInError becomes
                // RemovalReason.EnteredInError.
                document.RemovalReasonId = (int)(RemovalReason)Enum.Parse(typeof(RemovalReason), operation.RemovalReason.ToString(), true);
                document.RemovedDate = DateTime.Now;
                DocumentQueueTransactionHandler dqth = new DocumentQueueTransactionHandler(operation.User);
                dqth.SaveAfterSuccessfulRemove(document, operation);
            }
            //If the operation failed then the failure details need to be stored against the queue item
            else
            {
                // DocumentRemovalInvoker has already set Failed status and details on the pending
                // item, so only the save is needed here.
                DocumentQueueTransactionHandler dqth = new DocumentQueueTransactionHandler(operation.User);
                dqth.UpdateOperationForFailure(operation.PendingItem);
            }

            //If the document is being removed based on a release or upload request then
            //send an acknowledgement to the upstream system
            if (operation.HL7MessageLogId != null)
            {
                // The acknowledgement is queued after both success and failure. A transient PCEHR
                // failure throws earlier and never reaches this point.
                DocumentQueueTransactionHandler dqth = new DocumentQueueTransactionHandler(operation.User);
                dqth.PlaceAcknowledgementOnQueue(operation.PendingItem, operation.HL7MessageLogId.Value);
            }
            
        }

        /// <summary>
        /// Reads the queue row again instead of trusting the in-memory copy. It returns true only
        /// for Pending and throws InvalidOperationException if no row is returned for the id.
        /// </summary>
        private bool IsRemovalOperationStillPending()
        {
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                PcehrMessageQueue operationInQueue;
                PcehrMessageQueueDl messageQueueDl = new PcehrMessageQueueDl(operation.User);

                //Get the queue item from the database and check that the operation is
                //still pending
                if (messageQueueDl.Get(operation.PendingItem.PcehrMessageQueueId.Value, out operationInQueue))
                {
                    return operationInQueue.QueueStatusId == (int)QueueStatus.Pending;                 
                }
            }
            // Reached only when Get reports no queue row for the stored id.
            throw new InvalidOperationException();
        }
    }
}
