/*
 * Prepares a document removal and places it on the PCEHR message queue for later processing. A
 * caller constructs it with the patient, admission date, user and document set id, and may call
 * SetHL7MessageLogId. The caller then calls LoadPatientEpisode and, if that succeeds, Remove.
 * LoadPatientEpisode resolves hospital, patient, IHI and episode and stores them on a
 * QueuedRemoveOperation. Remove records the reason and audit data and serialises that operation
 * into a new Pending queue item.
 */
using HIPS.CommonBusinessLogic.Ihi;
using HIPS.Common.DataStore.DataAccess;

using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;

using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;

using HIPS.PcehrSchemas;
using HIPS.PcehrQueueLogic;

using Torvirix.VendorLibrary.PCEHR;
using Torvirix.VendorLibrary.PCEHR.RemoveDocument;

using System;
using System.IO;
using System.Transactions;
using System.Runtime.Serialization;

namespace HIPS.CommonBusinessLogic.Pcehr
{
    /// <summary>
    /// All state lives in one QueuedRemoveOperation. PatientIdentifier, Hospital and PatientMaster
    /// read through to it, so Hospital and PatientMaster are unset until LoadPatientEpisode
    /// succeeds.
    /// </summary>
    public class DocumentRemovalBeforeQueue
    {
        private PatientAccess PatientAccess { get; set; }

        /// <summary>
        /// Used only to pick the matching episode in LoadPatientEpisode.
        /// </summary>
        private DateTime AdmissionDate { get; set; }

        /// <summary>
        /// Forwards to the operation, so setting the identifier here also sets it on the queued
        /// operation.
        /// </summary>
        private PatientIdentifierBase PatientIdentifier
        {
            get { return QueuedRemoveOperation.PatientIdentifier; }
            set { QueuedRemoveOperation.PatientIdentifier = value; }
        }

        private QueuedRemoveOperation QueuedRemoveOperation { get; set; }

        public Hospital Hospital
        {
            get { return QueuedRemoveOperation.Hospital; }
        }

        public PatientMaster PatientMaster
        {
            get { return QueuedRemoveOperation.PatientMaster; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DocumentRemovalBeforeQueue(PatientIdentifierBase patientIdentifier, DateTime admissionDate, UserDetails user, string documentSetId)
        {
            // The operation must exist before PatientIdentifier is assigned, because that property
            // writes through to it.
            this.QueuedRemoveOperation = new QueuedRemoveOperation(user);
            QueuedRemoveOperation.SourceSystemSetId = documentSetId;
            this.PatientIdentifier = patientIdentifier;
            this.AdmissionDate = admissionDate;
            this.PatientAccess = new PatientAccess(user);            
        }

        /// <summary>
        /// When this is set, DocumentRemoval queues an acknowledgement against this log id after
        /// processing the removal.
        /// </summary>
        public void SetHL7MessageLogId(int hl7MessageLogId)
        {
            QueuedRemoveOperation.HL7MessageLogId = hl7MessageLogId;
        }

        /// <summary>
        /// Returns the first non-success response from the hospital, patient, IHI or local IHI
        /// checks. On success the operation holds the hospital, hospital patient, patient master
        /// and episode.
        /// </summary>
        public HipsResponse LoadPatientEpisode()
        {
            HipsResponse hipsResponse = new HipsResponse(HipsResponseIndicator.Success, null);

            PatientMaster localPatientMaster;
            Hospital hospital;
            hipsResponse = this.PatientAccess.GetHospital(this.PatientIdentifier, out hospital);
            if (hipsResponse.Status != HipsResponseIndicator.Success)
            {
                return hipsResponse;
            }

            HospitalPatient hospitalPatient;
            hipsResponse = this.PatientAccess.GetPatient(
                this.PatientIdentifier,
                hospital,
                out hospitalPatient,
                out localPatientMaster, false);
            // PatientNotFound is tolerated here, and processing continues to the IHI check with
            // whatever GetPatient returned.
            if (hipsResponse.Status != HipsResponseIndicator.Success && hipsResponse.Status != HipsResponseIndicator.PatientNotFound)
            {
                return hipsResponse;
            }

            PatientIhiValidation patientIhiValidation = new PatientIhiValidation();
            var ihiResponse = patientIhiValidation.GetValidatedIhi(
                this.PatientIdentifier,
                hospital,
                QueuedRemoveOperation.User,
                localPatientMaster, null
                );

            // A stale IHI does not block queuing: it is logged and the result is forced to
            // Success. DocumentRemoval re-checks the IHI when it runs and throws while it is still
            // stale.
            if (ihiResponse.HipsResponse.Status == HipsResponseIndicator.TryItLater)
            {
                EventLogger.WriteLog(ResponseStrings.InfoRemoveQueuedWithStaleIhi, new Exception(ihiResponse.HipsResponse.HipsErrorMessage), QueuedRemoveOperation.User, LogMessage.PcehrRemoveQueuedWithStaleIhi);
                hipsResponse.Status = HipsResponseIndicator.Success;
            }
            else if (ihiResponse.HipsResponse.Status != HipsResponseIndicator.Success)
            {
                return ihiResponse.HipsResponse;
            }
            else
            {                
                // Validates the local IHI against hipsResponse, the response from GetPatient,
                // rather than the IHI search response.
                this.PatientAccess.ValidateLocalIhiInformation(localPatientMaster, hipsResponse);   

                // A provisional IHI record is allowed through even when the local validation
                // result is not Success.
                if (hipsResponse.Status != HipsResponseIndicator.Success && localPatientMaster.IhiRecordStatusId != (int)IhiRecordStatus.Provisional)
                {
                    return hipsResponse;
                }                             
            }

            // Cancelled episodes are excluded when matching on admission date and set id.
            Episode episode = this.PatientAccess.GetEpisodeWithoutCancelled(PatientIdentifier,AdmissionDate, hospitalPatient, QueuedRemoveOperation.SourceSystemSetId);            
            // With no episode matching the admission date and set id, nothing is queued and
            // EpisodeNotFound is returned.
            if (episode == null)
            {                
                hipsResponse.Status = HipsResponseIndicator.EpisodeNotFound;                
                return hipsResponse;
            }

            // These are stored only once every check has passed, so a failed load leaves the
            // operation without an episode.
            QueuedRemoveOperation.Hospital = hospital;
            QueuedRemoveOperation.HospitalPatient = hospitalPatient;
            QueuedRemoveOperation.PatientMaster = localPatientMaster;
            QueuedRemoveOperation.Episode = episode;

            return hipsResponse;
        }

        /// <summary>
        /// Only IncorrectPatient and EnteredInError map to a PCEHR removal reason; any other value
        /// returns SystemError and nothing is queued.
        /// </summary>
        public HipsResponse Remove(RemovalReason reason, byte[] auditInformation)
        {
            removeDocumentReasonForRemoval removalReason;
            switch (reason)
            {
                case RemovalReason.IncorrectPatient:
                    removalReason = removeDocumentReasonForRemoval.incorrectPatient;
                    break;
                case RemovalReason.EnteredInError:
                    removalReason = removeDocumentReasonForRemoval.enteredInError;
                    break;
                default:
                    return new HipsResponse(HipsResponseIndicator.SystemError, null);
            }

            QueuedRemoveOperation.RemovalReason = removalReason;
            QueuedRemoveOperation.AuditInformation = auditInformation;
            // Requires a prior successful LoadPatientEpisode, because the queue item takes its
            // episode id from the operation.
            return PlaceOperationOnQueue();
        }

        private HipsResponse PlaceOperationOnQueue()
        {
            QueuedRemoveOperation.PendingItem = new PcehrMessageQueue();
            // The item is queued as Pending with the episode and set id but no document id, so the
            // version to remove is chosen when the item is processed.
            QueuedRemoveOperation.PendingItem.QueueOperationId = (int)QueueOperation.RemoveDocument;
            QueuedRemoveOperation.PendingItem.QueueStatusId = (int)QueueStatus.Pending;
            QueuedRemoveOperation.PendingItem.EpisodeId = (int)QueuedRemoveOperation.Episode.EpisodeId;
            QueuedRemoveOperation.PendingItem.SourceSystemSetId = QueuedRemoveOperation.SourceSystemSetId;
            QueuedRemoveOperation.PendingItem.SourceSystemDocumentId = null;
            
            // Serialise the queued remove operation information to the queue item table
            using (MemoryStream ms = new MemoryStream())
            {
                // PendingItem is attached before serialising, and SerialisedObject is assigned
                // only after WriteObject, so the stored bytes never contain themselves.
                DataContractSerializer queuedOperationMapper =
                    new DataContractSerializer(typeof(QueuedRemoveOperation));
                queuedOperationMapper.WriteObject(ms, this.QueuedRemoveOperation);
                QueuedRemoveOperation.PendingItem.SerialisedObject = ms.GetBuffer();
            }

            DocumentQueueTransactionHandler documentQueueTransactionHandler = new DocumentQueueTransactionHandler(QueuedRemoveOperation.User);
            return documentQueueTransactionHandler.SaveRemoveOperationAndPlaceOnQueue(QueuedRemoveOperation);
        }
    }   
}
