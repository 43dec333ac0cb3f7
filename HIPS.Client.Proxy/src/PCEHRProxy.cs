/*
 * Exposes every operation of the version 1 PCEHR service contract as a public method of a WCF
 * client. Callers can upload, supersede and remove documents, query queued operations, list and
 * retrieve documents, gain access and fetch views without handling the channel themselves. Each
 * method passes its arguments unchanged to the ClientBase channel and returns the service's reply
 * as it is, with no validation, caching or error handling in between. Construction binds the proxy
 * to one named endpoint, and that channel serves every call, so a proxy whose channel has faulted
 * must be aborted and replaced. The using alias fixes ForceRefreshOption to the HIPS.CommonSchemas
 * type.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.ConsentSchemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.PcehrSchemas;
using HIPS.ServiceContracts.ServiceInterfaces;
using Torvirix.VendorLibrary.PCEHR;
using ForceRefreshOption = HIPS.CommonSchemas.ForceRefreshOption;

namespace HIPS.Client.Proxy
{
    /// <summary>
    /// Thin proxy over the HIPS PCEHR service contract (version 1); the outcome of each call comes
    /// back in the HipsResponse of the result.
    /// </summary>
    public class PCEHRProxy : ClientBase<IPCEHRService>
    {
        /// <summary>
        /// The name must match an endpoint element in the client configuration, or construction
        /// throws.
        /// </summary>
        public PCEHRProxy(string endpointName) : base(endpointName)
        {
        }

        /// <summary>
        /// Omitting documentFormatCode sends null. The CDA bytes, the attachments array and the
        /// admission date travel exactly as given, and nothing here inspects them.
        /// </summary>
        public HipsResponse UploadOrSupersedeDocument(byte[] cdaDocument, PatientIdentifierBase patientIdentifier, UserDetails user, HIPS.PcehrSchemas.Attachment[] attachments, DateTime admissionDate, string documentFormatCode = null)
        {
            return Channel.UploadOrSupersedeDocument(cdaDocument, patientIdentifier, user, attachments, admissionDate, documentFormatCode);
        }

        /// <summary>
        /// The set id, removal reason and audit bytes are forwarded as received. Nothing here ties
        /// the set id to the patient or to the admission date.
        /// </summary>
        public HipsResponse Remove(PatientIdentifierBase patientIdentifier, DateTime admissionDate, string documentSetId, RemovalReason reason, UserDetails user, byte[] auditInformation)
        {
            return Channel.Remove(patientIdentifier, admissionDate, documentSetId, reason, user, auditInformation);
        }

        /// <summary>
        /// Status is requested by patient and admission date, whereas GetIndividualOperationStatus
        /// below requests it by a single queue id.
        /// </summary>
        public OperationStatus GetOperationStatus(PatientIdentifierBase patientIdentifier, DateTime admissionDate, UserDetails user)
        {
            return Channel.GetOperationStatus(patientIdentifier, admissionDate, user);
        }

        public IndividualOperationStatus GetIndividualOperationStatus(int pcehrMessageQueueId, UserDetails user)
        {
            return Channel.GetIndividualOperationStatus(pcehrMessageQueueId, user);
        }

        /// <summary>
        /// Every filter, the lists included, reaches the service as given. What a null or empty
        /// list means is settled there, not in this method.
        /// </summary>
        public QueuedOperationStatus GetQueuedOperationList(DateTime dateTimeFrom, DateTime dateTimeTo, IList<QueueOperation> queueOperation, IList<QueueStatus> queueStatus, IList<PatientIdentifierBase> patientIdentifier, UserDetails user)
        {
            return Channel.GetQueuedOperationList(dateTimeFrom, dateTimeTo, queueOperation, queueStatus, patientIdentifier, user);
        }

        /// <summary>
        /// dateOfBirth is sent alongside the identifier, and this method does not check that the
        /// two agree.
        /// </summary>
        public DoesPcehrExistResponse IsPcehrAdvertised(PatientIdentifierBase patientIdentifier, DateTime dateOfBirth, UserDetails user)
        {
            return Channel.IsPcehrAdvertised(patientIdentifier, dateOfBirth, user);
        }

        public ChangeHistoryViewResponse<PatientIdentifierBase> GetChangeHistoryView(PatientIdentifierBase patientIdentifier, UserDetails user, string documentUniqueId)
        {
            return Channel.GetChangeHistoryView(patientIdentifier, user, documentUniqueId);
        }

        /// <summary>
        /// The four GetDocumentList overloads differ only in their filters. C# overload resolution
        /// picks the matching contract overload at compile time, so a new contract overload needs
        /// its own wrapper here.
        /// </summary>
        public DocumentListResponse<PatientIdentifierBase> GetDocumentList(PatientIdentifierBase patientIdentifier, UserDetails user)
        {
            return Channel.GetDocumentList(patientIdentifier, user);
        }

        /// <summary>
        /// Null bounds go to the service as null, and the order of start and end is not checked.
        /// </summary>
        public DocumentListResponse<PatientIdentifierBase> GetDocumentList(PatientIdentifierBase patientIdentifier, UserDetails user, DateTime? creationTimeStart, DateTime? creationTimeEnd, DateTime? serviceTimeStart, DateTime? serviceTimeEnd)
        {
            return Channel.GetDocumentList(patientIdentifier, user, creationTimeStart, creationTimeEnd, serviceTimeStart, serviceTimeEnd);
        }

        public DocumentListResponse<PatientIdentifierBase> GetDocumentList(PatientIdentifierBase patientIdentifier, UserDetails user, IList<DocumentStatus> documentStatus, DateTime? creationTimeStart, DateTime? creationTimeEnd, DateTime? serviceTimeStart, DateTime? serviceTimeEnd)
        {
            return Channel.GetDocumentList(patientIdentifier, user, documentStatus, creationTimeStart, creationTimeEnd, serviceTimeStart, serviceTimeEnd);
        }

        /// <summary>
        /// Mirrors GetDocumentList but calls the contract's separate Active operations, so no
        /// status filter is built here.
        /// </summary>
        public DocumentListResponse<PatientIdentifierBase> GetDocumentListActive(PatientIdentifierBase patientIdentifier, UserDetails user)
        {
            return Channel.GetDocumentListActive(patientIdentifier, user);
        }

        public DocumentListResponse<PatientIdentifierBase> GetDocumentListActive(PatientIdentifierBase patientIdentifier, UserDetails user, DateTime? creationTimeStart, DateTime? creationTimeEnd, DateTime? serviceTimeStart, DateTime? serviceTimeEnd)
        {
            return Channel.GetDocumentListActive(patientIdentifier, user, creationTimeStart, creationTimeEnd, serviceTimeStart, serviceTimeEnd);
        }

        /// <summary>
        /// The DocumentQuery bundles the filters into one object, which is forwarded unchanged.
        /// </summary>
        public DocumentListResponse<PatientIdentifierBase> GetDocumentList(PatientIdentifierBase patientIdentifier, UserDetails user, DocumentQuery docQuery)
        {
            return Channel.GetDocumentList(patientIdentifier, user, docQuery);
        }

        public GainPcehrAccessResponse GainAccessWithOutCode(PatientIdentifierBase patientIdentifier, UserDetails user)
        {
            return Channel.GainAccessWithOutCode(patientIdentifier, user);
        }

        /// <summary>
        /// The access code is sent exactly as received, with no trimming or format check, and a
        /// null code is forwarded too.
        /// </summary>
        public GainPcehrAccessResponse GainAccessWithCode(PatientIdentifierBase patientIdentifier, string AccessCode, UserDetails user)
        {
            return Channel.GainAccessWithCode(patientIdentifier, AccessCode, user);
        }

        public GainPcehrAccessResponse GainAccessEmergency(PatientIdentifierBase patientIdentifier, UserDetails user)
        {
            return Channel.GainAccessEmergency(patientIdentifier, user);
        }

        public DocumentResponse RetrieveDocument(PatientIdentifierBase patientIdentifier, UserDetails user, DocumentRequest request)
        {
            return Channel.RetrieveDocument(patientIdentifier, user, request);
        }

        /// <summary>
        /// The pathology and health record overview methods below take the same base request type
        /// but return their own response types.
        /// </summary>
        public ViewResponse GetView(PatientIdentifierBase patientIdentifier, UserDetails user, ViewRequestBase request)
        {
            return Channel.GetView(patientIdentifier, user, request);
        }

        public PathologyViewResponse GetPathologyReportView(PatientIdentifierBase patientIdentifier, UserDetails user, ViewRequestBase request)
        {
            return Channel.GetPathologyReportView(patientIdentifier, user, request);
        }

        public HealthRecordOverviewViewResponse GetHealthRecordOverviewView(PatientIdentifierBase patientIdentifier, UserDetails user, ViewRequestBase request)
        {
            return Channel.GetHealthRecordOverviewView(patientIdentifier, user, request);
        }

        /// <summary>
        /// Here the user comes first and the patient identifier last, the reverse of most methods
        /// above.
        /// </summary>
        public LocalClinicalDocumentListResponse<PatientIdentifierBase> ListUploadedDocuments(UserDetails user, string sourceSystemSetId, PatientIdentifierBase patientIdentifier)
        {
            return Channel.ListUploadedDocuments(user, sourceSystemSetId, patientIdentifier);
        }

        public LocalClinicalDocumentResponse<PatientIdentifierBase> GetLocalUploadedDocument(UserDetails user, string sourceSystemSetId, string sourceSystemDocumentId, PatientIdentifierBase patientIdentifier)
        {
            return Channel.GetLocalUploadedDocument(user, sourceSystemSetId, sourceSystemDocumentId, patientIdentifier);
        }

        /// <summary>
        /// Through the using alias, ForceRefreshOption resolves to the HIPS.CommonSchemas type
        /// whatever the other imported namespaces hold.
        /// </summary>
        public PatientParticipationResponse RefreshPatientParticipationStatus(UserDetails user, PatientIdentifierBase patientIdentifier, HospitalIdentifier disclosureFacility, ForceRefreshOption forceRefresh)
        {
            return Channel.RefreshPatientParticipationStatus(user, patientIdentifier, disclosureFacility, forceRefresh);
        }
    }
}
