/*
 * Runs a queued HL7 pathology or diagnostic imaging report through to a clinical document upload,
 * working on the one QueuedHL7ReportOperation given to the constructor. Each upload method
 * restores the operation's package and stops if the queue item is no longer Processing. It then
 * loads the HL7 message log, parses the message and checks the patient's race field before any
 * loading work. The message is loaded into patient, order, episode and result data, the message
 * log is stamped with hospital and patient, and an out-of-order check may throw to the caller.
 * Otherwise a CDA document is built and uploaded, and most other failures mark the queue item
 * Failed and place an acknowledgement on the queue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using AutoMapper;
using HIPS.CommonBusinessLogic.Cda;
using HIPS.CommonBusinessLogic.HL7;
using HIPS.CommonBusinessLogic.Mapping;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.Cda;
using HIPS.CommonSchemas.Exceptions;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.Configuration;
using HIPS.HL7.Common;
using HIPS.HL7.Common.DataStructure;
using HIPS.HL7.Common.Exceptions;
using HIPS.HL7.Common.Message;
using HIPS.HL7.Common.Segment;
using HIPS.HpiiSchemas;
using HIPS.IhiSchemas;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.PcehrQueueLogic;
using HIPS.PcehrSchemas;

namespace HIPS.CommonBusinessLogic.Pcehr
{
    /// <summary>
    /// Both public methods change operation.PendingItem in place (EpisodeId, Details,
    /// QueueStatusId), so the same instance is what the transaction handler later acknowledges or
    /// updates.
    /// </summary>
    public class HL7ReportUpload
    {
        /// <summary>
        /// Queued work item shared by every method: it holds the user, raw HL7 text, report bytes,
        /// message log id and the pending queue row.
        /// </summary>
        private readonly QueuedHL7ReportOperation operation;


        public HL7ReportUpload(QueuedHL7ReportOperation queuedHl7ReportOperation)
        {
            operation = queuedHl7ReportOperation;
        }

        /// <summary>
        /// Uploads a pathology report. It returns quietly when the package cannot be restored, when
        /// the item is not Processing, or when race validation fails. It catches and records most
        /// failures, but lets InvalidOperationException escape so the caller sees the out-of-order
        /// case.
        /// </summary>
        public void UploadPathology()
        {
            var transactionHandler = new DocumentQueueTransactionHandler(operation.User);

            // Restore package return false if none found. Normally should occur as system error if package has been removed
            if (!transactionHandler.RestorePackageInQueuedHL7ReportOperation(operation)) return;

            // A queue item in any status other than Processing is not uploaded; it is logged as
            // aborted and acknowledged, but its status is left as it is rather than set to Failed.
            if (operation.PendingItem.QueueStatusId != (int)QueueStatus.Processing)
            {
                var pendingItemDescription = string.Format(ResponseStrings.HL7ReportOperationAbortedDetail,
                                                    operation.PendingItem.PcehrMessageQueueId,
                                                    operation.PendingItem.QueueOperationName,
                                                    operation.HL7MessageLogId);
                transactionHandler.UpdateEventLog(ResponseStrings.InfoQueuedOperationAborted, new Exception(pendingItemDescription), operation.User, LogMessage.HIPS_MESSAGE_086);
                // Existing Details are kept; the abort text is written only when none are present.
                if (string.IsNullOrEmpty(operation.PendingItem.Details)) operation.PendingItem.Details = pendingItemDescription;
                transactionHandler.PlaceAcknowledgementOnQueue(operation.PendingItem, operation.HL7MessageLogId);
                return;
            }

            HL7MessageLog messageLog;
            // The message log is read before the try block because every catch handler uses its
            // control id, sending application and sending facility in the event text.
            transactionHandler.GetMessageLog(operation.HL7MessageLogId, out messageLog);

            // The result of the as cast is used directly, so the HL7 text must parse to
            // HL7GenericPathMessage; errors from parsing here are outside the try and reach the
            // caller.
            var path = HL7Message.Parse(operation.HL7Message) as HL7GenericPathMessage;
            var patientIdentification = path.PatientIdentification;
            var pasMessage = new HL7GenericPasMessage { PatientIdentification = path.PatientIdentification };
            // Validation runs before any loading: a non-empty result means the first race entry is
            // missing or empty, and the item is failed without calling PDILoader.
            var errorToLog = ValidatePatientIdentifiers(patientIdentification);

            if (!string.IsNullOrEmpty(errorToLog))
            {
                transactionHandler.UpdateEventLog(ResponseStrings.InfoQueuedOperationAborted, new Exception(errorToLog), operation.User, LogMessage.HIPS_MESSAGE_086);
                UpdatePendingItemForFailure(errorToLog);
                return;
            }

            //Get need to get patient from HL7 message first to create agent for upload
            try
            {
                Mrn patient;
                CX patientIds;
                
                // These initial values are replaced, because Process must assign every out
                // argument.
                var order = new OrderDetails();
                var patientDetails = new CdaHeaderMetadata();
                string encounter;
                int hospitalId;
                var processor = new HIPS.CommonBusinessLogic.HL7.PDILoader(operation.User);
                List<PathologyTestResult> pathTestResults = new List<PathologyTestResult>();
                List<ImagingExamResult> imagingTestResults = null;
                Episode episode;

                    // Process fills the patient identifiers, hospital id, header metadata, order,
                    // both result lists, encounter and episode from the parsed message for the
                    // pathology document type; the imaging list it returns is not used in this
                    // method.
                    processor.Process(DocumentTypeCodes.PathologyReport, path, out patientIds, 
                                      out patient, out hospitalId, out patientDetails, out order,
                                      out imagingTestResults, out pathTestResults, out encounter,
                                      out episode);

                    // The log is stamped with hospital and local patient id before the
                    // out-of-order check, which is keyed on these two values.
                    messageLog.HospitalID = hospitalId;
                    messageLog.HospitalPatientIdentifier = patient.Value;
                    transactionHandler.UpdateMessageLog(messageLog);
                    // The message's own timestamp is used only when UseHL7MessageDateTime is on
                    // and the log has one. For example, with the setting off, or on with
                    // DateTimeOfMessage null, the log's DateCreated is used.
                    var occurrenceDateTime = !Settings.Instance.UseHL7MessageDateTime || !messageLog.DateTimeOfMessage.HasValue ?
                         messageLog.DateCreated :
                         messageLog.DateTimeOfMessage.Value;

                    // check if any messages for this REC has a lower sequence to current one
                    if (transactionHandler.CheckForEarlierPendingMessage(messageLog.HospitalPatientIdentifier, messageLog.HospitalID.Value, occurrenceDateTime))
                    {
                        // An earlier pending message for the same patient and hospital means this
                        // one must wait. The event is logged and InvalidOperationException is
                        // thrown, which the catch below rethrows so the item is not marked Failed.
                        var logDescription = string.Format(ResponseStrings.OperationOutOfOrderUploadHL7, operation.PendingItem.PcehrMessageQueueId, operation.PendingItem.QueueOperationName, messageLog.MessageControlId, messageLog.HospitalPatientIdentifier, messageLog.HospitalID);
                        transactionHandler.UpdateEventLog(ResponseStrings.InfoQueuedOperationRetriedDueToMessagesOutofOrder, new Exception(logDescription), operation.User, LogMessage.HIPS_MESSAGE_136);
                        throw new InvalidOperationException();
                    }

                    // The episode found by the loader replaces the placeholder EpisodeId set when
                    // the item was queued; without a value the placeholder stays.
                    if(episode.EpisodeId.HasValue)
                            operation.PendingItem.EpisodeId = episode.EpisodeId.Value;
                    // The first race entry cannot be null or have an empty identifier here,
                    // because ValidatePatientIdentifiers already returned early for those cases.
                    var race = patientIdentification.Race.FirstOrDefault().identifier.ToString();
                    var uploadService = new PDIUploadService(operation.User);
                    // Builds the CDA document and its attachments from the report bytes and the
                    // loaded data; when the loader returned no patient identifier, an empty string
                    // is passed.
                    var reportResult = uploadService.CreatePathologyResultReport(operation.Report,
                                                                                patientDetails,
                                                                                patient, order, pathTestResults,
                                                                                patientIds != null ? patientIds.ID : string.Empty,
                                                                                null, encounter, race, episode);
                    // The uploader receives the CDA XML bytes, the attachments mapped to
                    // Attachment[] with ObjectMapper, the pathology format code from settings, and
                    // the pending item it works on.
                    var uploadAgent = new DocumentUploadBeforeQueue(operation.User, patient, patientDetails.AdmissionDateTime, reportResult.CdaDocumentDetails.CdaDocumentXmlBytes, ObjectMapper.Map<Attachment[]>(reportResult.CdaDocumentDetails.Attachments), Settings.Instance.PathologyReportDocumentFormatCode, operation.PendingItem);
                    uploadAgent.SetHL7MessageLogId(operation.HL7MessageLogId);
                    // Suppress runs the upload outside any ambient transaction, so its work is not
                    // enlisted in a transaction the caller may hold.
                    using (var scope = new TransactionScope(TransactionScopeOption.Suppress))
                    {
                        var response = uploadAgent.UploadOrSupersedeDocument();
                        // Any non-success response becomes HipsResponseException, which the
                        // handler below turns into a failure carrying the response code.
                        if (response.Status != HipsResponseIndicator.Success)
                            throw new HipsResponseException(response);
                    }

            }
            catch (IhiInfoException exception)
            {
                // Each handler logs an event with its own message code, then marks the item Failed
                // and acknowledges it through UpdatePendingItemForFailure; most of them append the
                // exception message to the description.
                var description = string.Format(ConstantsResource.InfoMessageIhiLookupFail, messageLog.MessageControlId, messageLog.SendingApplication, messageLog.SendingFacility);
                transactionHandler.UpdateEventLog(description, exception, operation.User, LogMessage.HIPS_MESSAGE_107);
                UpdatePendingItemForFailure(string.Format("{0}. {1}.", description, exception.Message));
            }
            catch (IhiErrorException exception)
            {
                var description = string.Format(ConstantsResource.ErrorMessageIhiLookupFail, messageLog.MessageControlId, messageLog.SendingApplication, messageLog.SendingFacility);
                transactionHandler.UpdateEventLog(description, exception, operation.User, LogMessage.HIPS_MESSAGE_108);
                UpdatePendingItemForFailure(string.Format("{0}. {1}.", description, exception.Message));
            }
            catch (HpiiErrorException exception)
            {
                var description = string.Format(ConstantsResource.HipsExceptionMessage,exception.Message,exception.Message);
                transactionHandler.UpdateEventLog(description, exception, operation.User, LogMessage.HIPS_MESSAGE_189);
                UpdatePendingItemForFailure(string.Format("{0}. {1}.", description, exception.Message));
            }
            catch (HL7MessageInfoException exception)
            {
                var description = string.Format(ConstantsResource.InfoMessageNotProcessed, messageLog.MessageControlId, messageLog.SendingApplication, messageLog.SendingFacility);
                transactionHandler.UpdateEventLog(description, exception, operation.User, LogMessage.HIPS_MESSAGE_109);
                UpdatePendingItemForFailure(string.Format("{0}. {1}.", description, exception.Message));
            }
            catch (HL7MessageErrorException exception)
            {
                var description = string.Format(ConstantsResource.ErrorMessageHipsFailed, messageLog.MessageControlId, messageLog.SendingApplication, messageLog.SendingFacility);
                transactionHandler.UpdateEventLog(description, exception, operation.User, LogMessage.HIPS_MESSAGE_110);
                UpdatePendingItemForFailure(string.Format("{0}. {1}.", description, exception.Message));
            }
            catch (HipsResponseException exception)
            {
                var description = string.Format(ConstantsResource.ErrorMessageHipsFailed, messageLog.MessageControlId, messageLog.SendingApplication, messageLog.SendingFacility);
                // The pending item gets only the response code and a pointer to the error log,
                // while the full exception goes to the event log.
                var pendingItemDescription = string.Format(ConstantsResource.HipsExceptionMessage, exception.Detail.ResponseCode, "See system error log for more detail");
                transactionHandler.UpdateEventLog(description, exception, operation.User, LogMessage.HIPS_MESSAGE_109);
                UpdatePendingItemForFailure(pendingItemDescription);
            }
            catch (InvalidOperationException exception)
            {
                // Rethrowing leaves the queue item untouched for the out-of-order case; any other
                // InvalidOperationException raised in the try takes the same path to the caller.
                throw exception;
            }
            catch (Exception exception)
            {
                // Last-resort handler: only the description, without the exception message,
                // becomes the item's details.
                var description = string.Format(ConstantsResource.ErrorMessageHipsFailed, messageLog.MessageControlId, messageLog.SendingApplication, messageLog.SendingFacility);
                transactionHandler.UpdateEventLog(description, exception, operation.User, LogMessage.HIPS_MESSAGE_111);
                UpdatePendingItemForFailure(description);
            }
        }

        /// <summary>
        /// Same sequence as UploadPathology. It differs only in the document type code given to the
        /// loader, the use of the imaging result list, CreateDiagnosticImagingReport, and the
        /// diagnostic imaging format code.
        /// </summary>
        public void UploadImaging()
        {
            var transactionHandler = new DocumentQueueTransactionHandler(operation.User);

            // Restore package return false if none found. Normally should occur as system error if package has been removed
            if (!transactionHandler.RestorePackageInQueuedHL7ReportOperation(operation)) return;

            if (operation.PendingItem.QueueStatusId != (int)QueueStatus.Processing)
            {
                var pendingItemDescription = string.Format(ResponseStrings.HL7ReportOperationAbortedDetail,
                                                    operation.PendingItem.PcehrMessageQueueId,
                                                    operation.PendingItem.QueueOperationName,
                                                    operation.HL7MessageLogId);
                transactionHandler.UpdateEventLog(ResponseStrings.InfoQueuedOperationAborted, new Exception(pendingItemDescription), operation.User, LogMessage.HIPS_MESSAGE_086);
                if (string.IsNullOrEmpty(operation.PendingItem.Details)) operation.PendingItem.Details = pendingItemDescription;
                transactionHandler.PlaceAcknowledgementOnQueue(operation.PendingItem, operation.HL7MessageLogId);
                return;
            }

            HL7MessageLog messageLog;
            transactionHandler.GetMessageLog(operation.HL7MessageLogId, out messageLog);

            // Imaging messages are also cast to HL7GenericPathMessage, so they must parse to that
            // type as well.
            var path = HL7Message.Parse(operation.HL7Message) as HL7GenericPathMessage;
            var patientIdentification = path.PatientIdentification;
            var pasMessage = new HL7GenericPasMessage { PatientIdentification = path.PatientIdentification };
            var errorToLog = ValidatePatientIdentifiers(patientIdentification);

            if (!string.IsNullOrEmpty(errorToLog))
            {
                transactionHandler.UpdateEventLog(ResponseStrings.InfoQueuedOperationAborted, new Exception(errorToLog), operation.User, LogMessage.HIPS_MESSAGE_086);
                UpdatePendingItemForFailure(errorToLog);
                return;
            }

            //Get need to get patient from HL7 message first to create agent for upload
            try
            {
                Mrn patient;
                CX patientIds;
                OrderDetails order = new OrderDetails();
                CdaHeaderMetadata patientDetails = new CdaHeaderMetadata();
                string encounter;
                int hospitalId;
                string race;
                var processor = new HIPS.CommonBusinessLogic.HL7.PDILoader(operation.User);
                List<PathologyTestResult> pathTestResults = null;
                List<ImagingExamResult> imagingTestResults = new List<ImagingExamResult>();
                Episode episode;
                // Here imagingTestResults is the list passed on, and pathTestResults is ignored.
                processor.Process(DocumentTypeCodes.DiagnosticImagingReport, path, out patientIds,
                                      out patient, out hospitalId, out patientDetails, out order,
                                      out imagingTestResults, out pathTestResults, out encounter,
                                      out episode);

                  

                    messageLog.HospitalID = hospitalId;
                    messageLog.HospitalPatientIdentifier = patient.Value;
                    transactionHandler.UpdateMessageLog(messageLog);
                    var occurrenceDateTime = !Settings.Instance.UseHL7MessageDateTime || !messageLog.DateTimeOfMessage.HasValue ?
                                             messageLog.DateCreated :
                                             messageLog.DateTimeOfMessage.Value;

                    // check if any messages for this REC has a lower sequence to current one
                    if (transactionHandler.CheckForEarlierPendingMessage(messageLog.HospitalPatientIdentifier, messageLog.HospitalID.Value, occurrenceDateTime))
                    {
                        // Out-of-order handling is identical to the pathology path: the event is
                        // logged and the exception is rethrown to the caller.
                        var logDescription = string.Format(ResponseStrings.OperationOutOfOrderUploadHL7, operation.PendingItem.PcehrMessageQueueId, operation.PendingItem.QueueOperationName, messageLog.MessageControlId, messageLog.HospitalPatientIdentifier, messageLog.HospitalID);
                        transactionHandler.UpdateEventLog(ResponseStrings.InfoQueuedOperationRetriedDueToMessagesOutofOrder, new Exception(logDescription), operation.User, LogMessage.HIPS_MESSAGE_136);
                        throw new InvalidOperationException();
                    }
                    if (episode.EpisodeId.HasValue)
                        operation.PendingItem.EpisodeId = episode.EpisodeId.Value;
                    race = patientIdentification.Race.FirstOrDefault().identifier.ToString();
                    var uploadService = new PDIUploadService(operation.User);
                    
                    // The diagnostic imaging CDA document is built from the imaging results; the
                    // format code handed to the uploader comes from
                    // DiagnosticImagingReportDocumentFormatCode.
                    var reportResult = uploadService.CreateDiagnosticImagingReport(operation.Report,
                                                                                patientDetails,
                                                                                patient, order, imagingTestResults,
                                                                                patientIds != null ? patientIds.ID : string.Empty,
                                                                                null, encounter, race, episode);
                    var uploadAgent = new DocumentUploadBeforeQueue(operation.User, patient, patientDetails.AdmissionDateTime, reportResult.CdaDocumentDetails.CdaDocumentXmlBytes, ObjectMapper.Map<Attachment[]>(reportResult.CdaDocumentDetails.Attachments), Settings.Instance.DiagnosticImagingReportDocumentFormatCode, operation.PendingItem);
                    uploadAgent.SetHL7MessageLogId(operation.HL7MessageLogId);
                    using (var scope = new TransactionScope(TransactionScopeOption.Suppress))
                    {
                        var response = uploadAgent.UploadOrSupersedeDocument();
                        if (response.Status != HipsResponseIndicator.Success)
                            throw new HipsResponseException(response);
                    }
                
            }
            catch (IhiInfoException exception)
            {
                var description = string.Format(ConstantsResource.InfoMessageIhiLookupFail, messageLog.MessageControlId, messageLog.SendingApplication, messageLog.SendingFacility);
                transactionHandler.UpdateEventLog(description, exception, operation.User, LogMessage.HIPS_MESSAGE_107);
                UpdatePendingItemForFailure(string.Format("{0}. {1}.", description, exception.Message));
            }
            catch (IhiErrorException exception)
            {
                var description = string.Format(ConstantsResource.ErrorMessageIhiLookupFail, messageLog.MessageControlId, messageLog.SendingApplication, messageLog.SendingFacility);
                transactionHandler.UpdateEventLog(description, exception, operation.User, LogMessage.HIPS_MESSAGE_108);
                UpdatePendingItemForFailure(string.Format("{0}. {1}.", description, exception.Message));
            }
            catch (HpiiErrorException exception)
            {
                var description = string.Format(ConstantsResource.HipsExceptionMessage, exception.Message, exception.Message);
                transactionHandler.UpdateEventLog(description, exception, operation.User, LogMessage.HIPS_MESSAGE_189);
                UpdatePendingItemForFailure(string.Format("{0}. {1}.", description, exception.Message));
            }
            catch (HL7MessageInfoException exception)
            {
                var description = string.Format(ConstantsResource.InfoMessageNotProcessed, messageLog.MessageControlId, messageLog.SendingApplication, messageLog.SendingFacility);
                transactionHandler.UpdateEventLog(description, exception, operation.User, LogMessage.HIPS_MESSAGE_109);
                UpdatePendingItemForFailure(string.Format("{0}. {1}.", description, exception.Message));
            }
            catch (HL7MessageErrorException exception)
            {
                var description = string.Format(ConstantsResource.ErrorMessageHipsFailed, messageLog.MessageControlId, messageLog.SendingApplication, messageLog.SendingFacility);
                transactionHandler.UpdateEventLog(description, exception, operation.User, LogMessage.HIPS_MESSAGE_110);
                UpdatePendingItemForFailure(string.Format("{0}. {1}.", description, exception.Message));
            }
            catch (HipsResponseException exception)
            {
                var description = string.Format(ConstantsResource.ErrorMessageHipsFailed, messageLog.MessageControlId, messageLog.SendingApplication, messageLog.SendingFacility);
                var pendingItemDescription = string.Format(ConstantsResource.HipsExceptionMessage, exception.Detail.ResponseCode, "See system error log for more detail");
                transactionHandler.UpdateEventLog(description, exception, operation.User, LogMessage.HIPS_MESSAGE_109);
                UpdatePendingItemForFailure(pendingItemDescription);
            }
            catch (InvalidOperationException exception)
            {
                throw exception;
            }
            catch (Exception exception)
            {
                var description = string.Format(ConstantsResource.ErrorMessageHipsFailed, messageLog.MessageControlId, messageLog.SendingApplication, messageLog.SendingFacility);
                transactionHandler.UpdateEventLog(description, exception, operation.User, LogMessage.HIPS_MESSAGE_111);
                UpdatePendingItemForFailure(description);
            }
        }

        /// <summary>
        /// Checks only the race field. It returns an empty string when the first Race entry exists
        /// with a non-empty identifier, and otherwise a message naming the queue id and operation.
        /// A null list, an empty list, a null first entry and an empty identifier all fail.
        /// </summary>
        private string ValidatePatientIdentifiers(PID pid)
        {
            var errorToLog = string.Empty;

            if (pid.Race == null || pid.Race.FirstOrDefault() == null || string.IsNullOrEmpty(pid.Race.FirstOrDefault().identifier))
            {
                errorToLog = string.Format(ResponseStrings.PatientIndigenousStatusNotSet, operation.PendingItem.PcehrMessageQueueId, operation.PendingItem.QueueOperationName);
                return errorToLog;
            }

            return errorToLog;
        }

        /// <summary>
        /// Marks the pending item Failed, passes it to UpdateOperationForFailure, logs the abort
        /// and places an acknowledgement, using a transaction handler of its own.
        /// </summary>
        private void UpdatePendingItemForFailure(string description)
        {
            var transactionHandler = new DocumentQueueTransactionHandler(operation.User);

            try
            {
                // Details set earlier are not overwritten at this point.
                if (string.IsNullOrEmpty(operation.PendingItem.Details))
                    operation.PendingItem.Details = description;

                operation.PendingItem.QueueStatusId = (int)QueueStatus.Failed;
                // UpdateOperationForFailure receives the item before Details is rewritten below,
                // so it sees the first description, while the acknowledgement carries the combined
                // text.
                transactionHandler.UpdateOperationForFailure(operation.PendingItem);

                var pendingItemDescription = string.Format(ResponseStrings.HL7ReportOperationAbortedDetail,
                                                    operation.PendingItem.PcehrMessageQueueId,
                                                    operation.PendingItem.QueueOperationName,
                                                    operation.HL7MessageLogId);
                transactionHandler.UpdateEventLog(ResponseStrings.InfoQueuedOperationAborted, new Exception(description), operation.User, LogMessage.HIPS_MESSAGE_086);
                // The combined text is the aborted-detail line, a period, then the failure
                // description.
                operation.PendingItem.Details = string.Format("{0}. {1}", pendingItemDescription, description);
                transactionHandler.PlaceAcknowledgementOnQueue(operation.PendingItem, operation.HL7MessageLogId);
            }
            catch (Exception ex)
            {
                // If any step above throws, that exception is logged and the acknowledgement is
                // attempted again; an exception from this block reaches the caller of the upload
                // method.
                var pendingItemDescription = string.Format(ResponseStrings.HL7ReportOperationAbortedDetail,
                                                    operation.PendingItem.PcehrMessageQueueId,
                                                    operation.PendingItem.QueueOperationName,
                                                    operation.HL7MessageLogId);
                transactionHandler.UpdateEventLog(ResponseStrings.InfoQueuedOperationAborted, ex, operation.User, LogMessage.HIPS_MESSAGE_086);
                if (string.IsNullOrEmpty(operation.PendingItem.Details)) operation.PendingItem.Details = pendingItemDescription;
                transactionHandler.PlaceAcknowledgementOnQueue(operation.PendingItem, operation.HL7MessageLogId);
            }
        }
    }
}
