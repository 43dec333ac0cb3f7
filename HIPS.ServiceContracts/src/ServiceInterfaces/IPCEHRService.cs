using System;
using System.Collections.Generic;
using System.ServiceModel;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.ConsentSchemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.PcehrSchemas;
using HIPS.ServiceContracts.Common;
using Torvirix.VendorLibrary.PCEHR;
using ForceRefreshOption = HIPS.CommonSchemas.ForceRefreshOption;
using WCFExtras.Wsdl.Documentation;

namespace HIPS.ServiceContracts.ServiceInterfaces
{
    /// <summary>
    /// Contract for the HIPS PCEHR service operations that take and return the HIPS schemas
    /// (version 1): documents uploaded, removed, listed and retrieved, the state of the queued
    /// operations, access to a patient's PCEHR, its views and the patient's participation. Errors
    /// come back in the HipsResponse of the result rather than as faults.
    /// </summary>
    [XmlComments]
    [ServiceContract(Namespace = Constants.ServiceContracts.Namespace)]
    public interface IPCEHRService
    {
        /// <summary>
        /// Queue a CDA document to be uploaded to the patient's PCEHR, superseding the earlier
        /// version of its document set when there is one.
        /// </summary>
        /// <param name="cdaDocument">The CDA document.</param>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="user">The user making the request.</param>
        /// <param name="attachments">The files the document refers to.</param>
        /// <param name="admissionDate">The admission date of the episode the document is about.</param>
        /// <param name="documentFormatCode">The document format code, or null for the document type's own.</param>
        /// <returns>The outcome of placing the upload on the queue.</returns>
        [OperationContract]
        HipsResponse UploadOrSupersedeDocument(byte[] cdaDocument, PatientIdentifierBase patientIdentifier, UserDetails user, Attachment[] attachments, DateTime admissionDate, string documentFormatCode = null);

        /// <summary>
        /// Queue the removal of a document set from the patient's PCEHR.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="admissionDate">The admission date of the episode the document is about.</param>
        /// <param name="documentSetId">The source system's identifier of the document set.</param>
        /// <param name="reason">The reason for the removal.</param>
        /// <param name="user">The user making the request.</param>
        /// <param name="auditInformation">The audit information sent with the removal.</param>
        /// <returns>The outcome of placing the removal on the queue.</returns>
        [OperationContract]
        HipsResponse Remove(PatientIdentifierBase patientIdentifier, DateTime admissionDate, string documentSetId, RemovalReason reason, UserDetails user, byte[] auditInformation);

        /// <summary>
        /// Get the state of the queued operations for an episode of a patient.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="admissionDate">The admission date of the episode.</param>
        /// <param name="user">The user making the request.</param>
        /// <returns>The queued operations of the episode and the outcome.</returns>
        [OperationContract]
        OperationStatus GetOperationStatus(PatientIdentifierBase patientIdentifier, DateTime admissionDate, UserDetails user);

        /// <summary>
        /// Get the state of one queued operation.
        /// </summary>
        /// <param name="pcehrMessageQueueId">The identifier of the queued operation.</param>
        /// <param name="user">The user making the request.</param>
        /// <returns>The queued operation and the outcome.</returns>
        [OperationContract]
        IndividualOperationStatus GetIndividualOperationStatus(int pcehrMessageQueueId, UserDetails user);

        /// <summary>
        /// List the queued operations of a period, filtered by operation, status and patient.
        /// </summary>
        /// <param name="dateTimeFrom">The start of the period.</param>
        /// <param name="dateTimeTo">The end of the period.</param>
        /// <param name="queueOperation">The operations to list.</param>
        /// <param name="queueStatus">The states to list.</param>
        /// <param name="patientIdentifier">The patients to list.</param>
        /// <param name="user">The user making the request.</param>
        /// <returns>The queued operations found and the outcome.</returns>
        [OperationContract]
        QueuedOperationStatus GetQueuedOperationList(DateTime dateTimeFrom, DateTime dateTimeTo, IList<QueueOperation> queueOperation, IList<QueueStatus> queueStatus, IList<PatientIdentifierBase> patientIdentifier, UserDetails user);

        /// <summary>
        /// Find out whether the PCEHR system advertises a record for the patient.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="dateOfBirth">The patient's date of birth, checked against the stored one.</param>
        /// <param name="user">The user making the request.</param>
        /// <returns>Whether a PCEHR exists, whether it needs an access code, and the outcome.</returns>
        [OperationContract]
        DoesPcehrExistResponse IsPcehrAdvertised(PatientIdentifierBase patientIdentifier, DateTime dateOfBirth, UserDetails user);

        /// <summary>
        /// Get the change history of a document on the patient's PCEHR.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="user">The user making the request.</param>
        /// <param name="documentUniqueId">The unique identifier of a version of the document.</param>
        /// <returns>The versions of the document and the outcome.</returns>
        [OperationContract]
        ChangeHistoryViewResponse<PatientIdentifierBase> GetChangeHistoryView(PatientIdentifierBase patientIdentifier, UserDetails user, string documentUniqueId);

        /// <summary>
        /// List every document on the patient's PCEHR.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="user">The user making the request.</param>
        /// <returns>The documents and the outcome.</returns>
        [OperationContract]
        DocumentListResponse<PatientIdentifierBase> GetDocumentList(PatientIdentifierBase patientIdentifier, UserDetails user);

        /// <summary>
        /// List the documents on the patient's PCEHR created and of a service in the given periods.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="user">The user making the request.</param>
        /// <param name="creationTimeStart">The earliest creation time, or null.</param>
        /// <param name="creationTimeEnd">The latest creation time, or null.</param>
        /// <param name="serviceTimeStart">The earliest service time, or null.</param>
        /// <param name="serviceTimeEnd">The latest service time, or null.</param>
        /// <returns>The documents and the outcome.</returns>
        [OperationContract(Name = "GetDocumentListFilterDates")]
        DocumentListResponse<PatientIdentifierBase> GetDocumentList(PatientIdentifierBase patientIdentifier, UserDetails user, DateTime? creationTimeStart, DateTime? creationTimeEnd, DateTime? serviceTimeStart, DateTime? serviceTimeEnd);

        /// <summary>
        /// List the documents on the patient's PCEHR in the given states, created and of a service
        /// in the given periods.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="user">The user making the request.</param>
        /// <param name="documentStatus">The document states to list.</param>
        /// <param name="creationTimeStart">The earliest creation time, or null.</param>
        /// <param name="creationTimeEnd">The latest creation time, or null.</param>
        /// <param name="serviceTimeStart">The earliest service time, or null.</param>
        /// <param name="serviceTimeEnd">The latest service time, or null.</param>
        /// <returns>The documents and the outcome.</returns>
        [OperationContract(Name = "GetDocumentListFilterStatusAndDates")]
        DocumentListResponse<PatientIdentifierBase> GetDocumentList(PatientIdentifierBase patientIdentifier, UserDetails user, IList<DocumentStatus> documentStatus, DateTime? creationTimeStart, DateTime? creationTimeEnd, DateTime? serviceTimeStart, DateTime? serviceTimeEnd);

        /// <summary>
        /// List the approved (active) documents on the patient's PCEHR.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="user">The user making the request.</param>
        /// <returns>The documents and the outcome.</returns>
        [OperationContract]
        DocumentListResponse<PatientIdentifierBase> GetDocumentListActive(PatientIdentifierBase patientIdentifier, UserDetails user);

        /// <summary>
        /// List the approved (active) documents on the patient's PCEHR created and of a service in
        /// the given periods.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="user">The user making the request.</param>
        /// <param name="creationTimeStart">The earliest creation time, or null.</param>
        /// <param name="creationTimeEnd">The latest creation time, or null.</param>
        /// <param name="serviceTimeStart">The earliest service time, or null.</param>
        /// <param name="serviceTimeEnd">The latest service time, or null.</param>
        /// <returns>The documents and the outcome.</returns>
        [OperationContract(Name = "GetDocumentListActiveFilterDates")]
        DocumentListResponse<PatientIdentifierBase> GetDocumentListActive(PatientIdentifierBase patientIdentifier, UserDetails user, DateTime? creationTimeStart, DateTime? creationTimeEnd, DateTime? serviceTimeStart, DateTime? serviceTimeEnd);

        /// <summary>
        /// List the documents on the patient's PCEHR that match a query.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="user">The user making the request.</param>
        /// <param name="docQuery">The query.</param>
        /// <returns>The documents and the outcome.</returns>
        [OperationContract(Name = "GetDocumentListWithQuery")]
        DocumentListResponse<PatientIdentifierBase> GetDocumentList(PatientIdentifierBase patientIdentifier, UserDetails user, DocumentQuery docQuery);

        /// <summary>
        /// Gain access to the patient's PCEHR where no access code is set.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="user">The user making the request.</param>
        /// <returns>The access granted and the outcome.</returns>
        [OperationContract]
        GainPcehrAccessResponse GainAccessWithOutCode(PatientIdentifierBase patientIdentifier, UserDetails user);

        /// <summary>
        /// Gain access to the patient's PCEHR with the access code the patient gave.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="AccessCode">The patient's access code.</param>
        /// <param name="user">The user making the request.</param>
        /// <returns>The access granted and the outcome.</returns>
        [OperationContract]
        GainPcehrAccessResponse GainAccessWithCode(PatientIdentifierBase patientIdentifier, string AccessCode, UserDetails user);

        /// <summary>
        /// Gain emergency access to the patient's PCEHR.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="user">The user making the request.</param>
        /// <returns>The access granted and the outcome.</returns>
        [OperationContract]
        GainPcehrAccessResponse GainAccessEmergency(PatientIdentifierBase patientIdentifier, UserDetails user);

        /// <summary>
        /// Retrieve a document from the patient's PCEHR.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="user">The user making the request.</param>
        /// <param name="request">The document to retrieve.</param>
        /// <returns>The document and the outcome.</returns>
        [OperationContract]
        DocumentResponse RetrieveDocument(PatientIdentifierBase patientIdentifier, UserDetails user, DocumentRequest request);

        /// <summary>
        /// Get a view of the patient's PCEHR as a CDA document.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="user">The user making the request.</param>
        /// <param name="request">The view to get.</param>
        /// <returns>The view and the outcome.</returns>
        [OperationContract]
        ViewResponse GetView(PatientIdentifierBase patientIdentifier, UserDetails user, ViewRequestBase request);

        /// <summary>
        /// Get the pathology report view of the patient's PCEHR.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="user">The user making the request.</param>
        /// <param name="request">The period of the view.</param>
        /// <returns>The pathology reports and the outcome.</returns>
        [OperationContract]
        PathologyViewResponse GetPathologyReportView(PatientIdentifierBase patientIdentifier, UserDetails user, ViewRequestBase request);

        /// <summary>
        /// Get the health record overview of the patient's PCEHR.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="user">The user making the request.</param>
        /// <param name="request">The overview to get.</param>
        /// <returns>The overview and the outcome.</returns>
        [OperationContract]
        HealthRecordOverviewViewResponse GetHealthRecordOverviewView(PatientIdentifierBase patientIdentifier, UserDetails user, ViewRequestBase request);

        /// <summary>
        /// List the documents this organisation uploaded for the patient, as kept locally.
        /// </summary>
        /// <param name="user">The user making the request.</param>
        /// <param name="sourceSystemSetId">The document set to list, or null for all.</param>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <returns>The documents and the outcome.</returns>
        [OperationContract]
        LocalClinicalDocumentListResponse<PatientIdentifierBase> ListUploadedDocuments(UserDetails user, string sourceSystemSetId, PatientIdentifierBase patientIdentifier);

        /// <summary>
        /// Get a document this organisation uploaded for the patient, as kept locally.
        /// </summary>
        /// <param name="user">The user making the request.</param>
        /// <param name="sourceSystemSetId">The source system's identifier of the document set.</param>
        /// <param name="sourceSystemDocumentId">The source system's identifier of the document.</param>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <returns>The document, its attachments and the outcome.</returns>
        [OperationContract]
        LocalClinicalDocumentResponse<PatientIdentifierBase> GetLocalUploadedDocument(UserDetails user, string sourceSystemSetId, string sourceSystemDocumentId, PatientIdentifierBase patientIdentifier);

        /// <summary>
        /// Refresh the patient's participation status from the PCEHR system when needed.
        /// </summary>
        /// <param name="user">The user making the request.</param>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="disclosureFacility">The hospital the patient disclosed a PCEHR to.</param>
        /// <param name="forceRefresh">When to ask the PCEHR system again.</param>
        /// <returns>The patient's participation status and the outcome.</returns>
        [OperationContract]
        PatientParticipationResponse RefreshPatientParticipationStatus(UserDetails user, PatientIdentifierBase patientIdentifier, HospitalIdentifier disclosureFacility, ForceRefreshOption forceRefresh);
    }
}
