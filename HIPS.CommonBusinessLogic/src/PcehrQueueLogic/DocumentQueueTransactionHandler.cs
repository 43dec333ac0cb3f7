using System;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Transactions;
using HIPS.Common.DataStore.DataAccess;
using HIPS.Common.PcehrDataStore.DataAccess;
using HIPS.CommonSchemas;
using HIPS.Configuration;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.PcehrSchemas;
using HIPS.ServiceContracts.ServiceInterfaces;

namespace HIPS.PcehrQueueLogic
{
    /// <summary>
    /// Keeps the PCEHR queue: saves each queued operation with its queue item (PcehrMessageQueue)
    /// and places it on the queue service (IPcehrQueueInterface) that carries it out, saves the
    /// outcome of the operations, and records the outcome of an operation that came in an HL7
    /// message on the message's log entry, which acknowledges it.
    /// </summary>
    public class DocumentQueueTransactionHandler : BaseDl
    {
        /// <summary>
        /// The name of the client endpoint of the PCEHR queue service in the configuration.
        /// </summary>
        private const string PcehrQueueEndPointName = "PcehrQueueEndPoint";

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentQueueTransactionHandler"/> class.
        /// </summary>
        /// <param name="user">The user the operations are carried out for.</param>
        public DocumentQueueTransactionHandler(UserDetails user)
            : base(user)
        {
        }

        /// <summary>
        /// Saves the queue item of a removal and places the removal on the queue.
        /// </summary>
        /// <param name="operation">The removal, with its new queue item.</param>
        /// <returns>Success when the removal is on the queue.</returns>
        public HipsResponse SaveRemoveOperationAndPlaceOnQueue(QueuedRemoveOperation operation)
        {
            return SaveAndPlaceOnQueue(operation.PendingItem, queue => queue.SendRemoveRequest(operation));
        }

        /// <summary>
        /// Saves the queue item of an upload and places the upload on the queue.
        /// </summary>
        /// <param name="operation">The upload, with its new queue item or the queue item of the
        /// HL7 report it was made from.</param>
        /// <returns>Success when the upload is on the queue.</returns>
        public HipsResponse SaveUploadOperationAndPlaceOnQueue(QueuedUploadOperation operation)
        {
            return SaveAndPlaceOnQueue(operation.PendingItem, queue => queue.SendUploadRequest(operation));
        }

        /// <summary>
        /// Saves the queue item of an HL7 report and places the report on the queue: a pathology
        /// report or a diagnostic imaging report, by the document type code the operation holds.
        /// The message and the report stay in the queue item, from which the queue restores them
        /// (see <see cref="RestorePackageInQueuedHL7ReportOperation"/>).
        /// </summary>
        /// <param name="operation">The HL7 report, with its new queue item.</param>
        /// <returns>Success when the report is on the queue.</returns>
        public HipsResponse SaveHl7ReportOperationAndPlaceOnQueue(QueuedHL7ReportOperation operation)
        {
            return SaveAndPlaceOnQueue(operation.PendingItem, queue =>
            {
                QueuedHL7ReportOperation message = new QueuedHL7ReportOperation(operation.User)
                {
                    PendingItem = new PcehrMessageQueue { PcehrMessageQueueId = operation.PendingItem.PcehrMessageQueueId },
                    HL7MessageLogId = operation.HL7MessageLogId,
                    DocumentFormatCode = operation.DocumentFormatCode
                };
                if (operation.DocumentFormatCode == DocumentTypeCodes.DiagnosticImagingReport)
                {
                    queue.SendImagingRequest(message);
                }
                else
                {
                    queue.SendPathologyRequest(message);
                }
            });
        }

        /// <summary>
        /// Puts the HL7 message and the report, and the current state of the queue item, back
        /// into an HL7 report operation taken from the queue.
        /// </summary>
        /// <param name="operation">The operation from the queue.</param>
        /// <returns>False when the queue item or its saved operation is no longer there.</returns>
        public bool RestorePackageInQueuedHL7ReportOperation(QueuedHL7ReportOperation operation)
        {
            PcehrMessageQueue item;
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                if (!new PcehrMessageQueueDl(User).Get(operation.PendingItem.PcehrMessageQueueId.Value, out item) || item.SerialisedObject == null)
                {
                    return false;
                }
            }

            QueuedHL7ReportOperation saved;
            using (MemoryStream stream = new MemoryStream(item.SerialisedObject))
            {
                saved = (QueuedHL7ReportOperation)new DataContractSerializer(typeof(QueuedHL7ReportOperation)).ReadObject(stream);
            }

            operation.HL7Message = saved.HL7Message;
            operation.Report = saved.Report;
            operation.PendingItem = item;
            return true;
        }

        /// <summary>
        /// Saves a queue item whose operation failed, with the failed status and the details the
        /// caller set on it.
        /// </summary>
        /// <param name="pendingItem">The queue item.</param>
        public void UpdateOperationForFailure(PcehrMessageQueue pendingItem)
        {
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                new PcehrMessageQueueDl(User).Save(pendingItem);
            }
        }

        /// <summary>
        /// Saves a document removed from the PCEHR, and its queue item, together.
        /// </summary>
        /// <param name="document">The document, marked removed.</param>
        /// <param name="operation">The removal, whose queue item holds its outcome.</param>
        public void SaveAfterSuccessfulRemove(ClinicalDocument document, QueuedRemoveOperation operation)
        {
            SaveInTransaction(transaction =>
                new ClinicalDocumentDl(User).Save(document, transaction)
                && new PcehrMessageQueueDl(User).Save(operation.PendingItem, transaction));
        }

        /// <summary>
        /// Saves a document uploaded to the PCEHR, and its queue item, together: the document of
        /// the set (new, or made active again), the uploaded version with its package, the
        /// version it superseded, and the queue item with its outcome.
        /// </summary>
        /// <param name="document">The document of the set; a new one when the set is new.</param>
        /// <param name="supersededVersion">The latest version before this one; null when there is none.</param>
        /// <param name="operation">The upload, whose queue item holds its outcome.</param>
        public void SaveAfterSuccessfulUpload(ClinicalDocument document, ClinicalDocumentVersion supersededVersion, QueuedUploadOperation operation)
        {
            DateTime uploaded = DateTime.Now;
            SaveInTransaction(transaction =>
            {
                ClinicalDocumentVersionDl versionDl = new ClinicalDocumentVersionDl(User);
                if (!new ClinicalDocumentDl(User).Save(document, transaction))
                {
                    return false;
                }

                if (supersededVersion != null)
                {
                    supersededVersion.SupersededDate = uploaded;
                    if (!versionDl.Save(supersededVersion, transaction))
                    {
                        return false;
                    }
                }

                ClinicalDocumentVersion version = new ClinicalDocumentVersion
                {
                    ClinicalDocumentId = document.ClinicalDocumentId.Value,
                    SourceSystemDocumentId = operation.SourceSystemDocumentId,
                    UploadedDate = uploaded,
                    Package = operation.Package
                };
                return versionDl.Save(version, transaction)
                    && new PcehrMessageQueueDl(User).Save(operation.PendingItem, transaction);
            });
        }

        /// <summary>
        /// Acknowledges the HL7 message an operation came in: its log entry takes the outcome of
        /// the operation (complete or failed), with the details of a failure as the reason.
        /// </summary>
        /// <param name="pendingItem">The queue item of the operation.</param>
        /// <param name="hl7MessageLogId">The log entry of the message.</param>
        public void PlaceAcknowledgementOnQueue(PcehrMessageQueue pendingItem, int hl7MessageLogId)
        {
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                HL7MessageLogDl messageLogDl = new HL7MessageLogDl(User);
                HL7MessageLog messageLog = messageLogDl.Get(hl7MessageLogId);
                if (!messageLog.HL7MessageLogId.HasValue)
                {
                    return;
                }

                bool failed = pendingItem.QueueStatusId != (int)QueueStatus.Complete;
                messageLog.QueueStatusId = failed ? (int)QueueStatus.Failed : (int)QueueStatus.Complete;
                messageLog.FailureReason = failed ? pendingItem.Details : null;
                messageLogDl.Update(messageLog);
            }
        }

        /// <summary>
        /// Writes an event to the system log, outside the queue's transaction so that it stays
        /// when the queue's work is undone.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="exception">The exception that describes the event.</param>
        /// <param name="user">The user.</param>
        /// <param name="logMessage">The kind of event.</param>
        public void UpdateEventLog(string message, Exception exception, UserDetails user, LogMessage logMessage)
        {
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                EventLogger.WriteLog(message, exception, user, logMessage);
            }
        }

        /// <summary>
        /// Gets the log entry of an HL7 message.
        /// </summary>
        /// <param name="hl7MessageLogId">The log entry.</param>
        /// <param name="messageLog">The log entry; an empty one when it was not found.</param>
        /// <returns>True when the log entry was found.</returns>
        public bool GetMessageLog(int hl7MessageLogId, out HL7MessageLog messageLog)
        {
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                messageLog = new HL7MessageLogDl(User).Get(hl7MessageLogId);
                return messageLog.HL7MessageLogId.HasValue;
            }
        }

        /// <summary>
        /// Saves the log entry of an HL7 message.
        /// </summary>
        /// <param name="messageLog">The log entry.</param>
        public void UpdateMessageLog(HL7MessageLog messageLog)
        {
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                new HL7MessageLogDl(User).Update(messageLog);
            }
        }

        /// <summary>
        /// Finds whether an earlier HL7 message of the patient at the hospital is still pending,
        /// earlier by the message time or by the time it was received (UseHL7MessageDateTime).
        /// </summary>
        /// <param name="hospitalPatientIdentifier">The patient's identifier at the hospital.</param>
        /// <param name="hospitalId">The hospital.</param>
        /// <param name="occurrenceDateTime">The time of the message being processed.</param>
        /// <returns>True when an earlier message is pending.</returns>
        public bool CheckForEarlierPendingMessage(string hospitalPatientIdentifier, int hospitalId, DateTime occurrenceDateTime)
        {
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                return new HL7MessageLogDl(User).GetEarlierPendingForPatient(hospitalPatientIdentifier, hospitalId, occurrenceDateTime, Settings.Instance.UseHL7MessageDateTime).Count > 0;
            }
        }

        /// <summary>
        /// Saves a new queue item (or the reused one) and sends its operation to the queue
        /// service. When the operation cannot be sent, the queue item is saved as failed with the
        /// reason.
        /// </summary>
        private HipsResponse SaveAndPlaceOnQueue(PcehrMessageQueue pendingItem, Action<IPcehrQueueInterface> send)
        {
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                PcehrMessageQueueDl queueDl = new PcehrMessageQueueDl(User);
                if (!queueDl.Save(pendingItem))
                {
                    return new HipsResponse(HipsResponseIndicator.DataErrorOccurred);
                }

                ChannelFactory<IPcehrQueueInterface> factory = null;
                try
                {
                    factory = new ChannelFactory<IPcehrQueueInterface>(PcehrQueueEndPointName);
                    IPcehrQueueInterface queue = factory.CreateChannel();
                    send(queue);
                    ((IClientChannel)queue).Close();
                    factory.Close();
                }
                catch (Exception ex)
                {
                    if (factory != null)
                    {
                        factory.Abort();
                    }

                    EventLogger.WriteLog(ex.Message, ex, User, LogMessage.Error);
                    pendingItem.QueueStatusId = (int)QueueStatus.Failed;
                    pendingItem.Details = ex.Message;
                    queueDl.Save(pendingItem);
                    return new HipsResponse(ex);
                }

                return new HipsResponse(HipsResponseIndicator.Success);
            }
        }

        /// <summary>
        /// Runs a save of several rows in one transaction of its own, outside the queue's
        /// transaction; the save is undone when any row is not saved (the data access logs which).
        /// </summary>
        private void SaveInTransaction(Func<SqlTransaction, bool> save)
        {
            using (new TransactionScope(TransactionScopeOption.Suppress))
            {
                SqlCommand command = Command;
                SqlTransaction transaction = command.Connection.BeginTransaction();
                try
                {
                    if (save(transaction))
                    {
                        transaction.Commit();
                    }
                    else
                    {
                        transaction.Rollback();
                    }
                }
                finally
                {
                    command.Connection.Close();
                }
            }
        }
    }
}
