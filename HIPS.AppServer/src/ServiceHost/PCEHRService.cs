/*
 * Exposes the PCEHR service host through two contracts. The request/response operations validate a
 * DTO request, map it into business types, call a business-logic class, and map the result back.
 * On failure they write an event log entry and rethrow a typed FaultException chosen by the
 * exception's type. The older operations take business types directly, hand them to a business
 * object and mostly return its response as is, with outcomes carried in a HipsResponse. The class
 * holds no fields, and each operation builds fresh business objects, so nothing is shared between
 * calls at this level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using HIPS.AppServer.ServiceHost.Mapping;
using HIPS.AppServer.HIPSServiceHost.Services;
using HIPS.CommonBusinessLogic.Cda;
using HIPS.CommonBusinessLogic.Common;
using HIPS.CommonBusinessLogic.Consent;
using HIPS.CommonBusinessLogic.Pcehr;
using HIPS.CommonBusinessLogic.Service;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.Cda;
using HIPS.CommonSchemas.Exceptions;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.Common.DataStore.DataAccess;
using HIPS.ConsentSchemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.PcehrSchemas;
using HIPS.PcehrSchemas.Views.eHealth;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.DTO.Views;
using HIPS.ServiceContracts.Common.Fault;
using HIPS.ServiceContracts.Pcehr;
using HIPS.ServiceContracts.Pcehr.Message;
using HIPS.ServiceContracts.ServiceInterfaces;
using Torvirix.VendorLibrary.PCEHR;
using DocumentQuery = HIPS.PcehrSchemas.DocumentQuery;
using GainPcehrAccessResponse = HIPS.PcehrSchemas.GainPcehrAccessResponse;
using IProvideChangeHistoryView = HIPS.PcehrSchemas.Views.IProvideChangeHistoryView;
using IProvideDocumentList = HIPS.PcehrSchemas.Views.IProvideDocumentList;
using LocalClinicalDocumentListResponse = HIPS.PcehrSchemas.LocalClinicalDocumentListResponse<HIPS.CommonSchemas.PatientIdentifier.PatientIdentifierBase>;
using IndividualProfile = HIPS.ServiceContracts.Common.DTO.Views.IndividualProfile;
using ResponseStrings = HIPS.AppServer.HIPSServiceHost.Services.ResponseStrings;
using HospitalIdentifier = HIPS.CommonSchemas.HospitalIdentifier;
using ForceRefreshOption = HIPS.CommonSchemas.ForceRefreshOption;
using CdaHeaderMetadata = HIPS.CommonSchemas.Cda.CdaHeaderMetadata;
using CdaAttachment = HIPS.CommonSchemas.Cda.CdaAttachment;
using PatientParticipationStatus = HIPS.ConsentSchemas.PatientParticipationStatus;
using LocalClinicalDocumentMetaData = HIPS.PcehrSchemas.LocalClinicalDocumentMetaData;

namespace HIPS.AppServer.ServiceHost
{
    /// <summary>
    /// Required mode means the WCF host must run with ASP.NET compatibility enabled in
    /// configuration; otherwise the service fails to activate. The class implements both the newer
    /// and the legacy service contracts, so every method below belongs to one of them.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Required)]
    public class PCEHRService : BaseService, IPcehrServiceV2, IPCEHRService
    {
        /// <summary>
        /// Uploads a level 1A discharge summary through DischargeSummaryService. Each exception
        /// type is logged with the same message and rethrown as its paired fault type. Exception
        /// must stay the last catch so that the more specific handlers above it are reached.
        /// </summary>
        public UploadDischargeSummaryLevel1AResponse UploadOrSupersedeDischargeSummaryLevel1A(
            UploadDischargeSummaryLevel1ARequest request)
        {
            // Validation runs outside the try block, so anything it throws bypasses the logging
            // and fault mapping below.
            ValidateRequest(request);

            // Declared outside the try so every catch block can pass it to the logger; if mapping
            // the user itself throws, the log entry receives null.
            UserDetails user = null;
            try
            {
                // The four request parts are mapped inside the try, so a mapping failure is logged
                // and turned into a fault like any other error.
                user = request.User.Map<UserDetails>();
                var cdaHeaderMetadata = request.CdaHeaderMetadata.Map<CdaHeaderMetadata>();
                var patientIdentifier = request.PatientIdentifier.Map<PatientIdentifierBase>();
                var cdaAttachments = request.Attachments.Map<List<CdaAttachment>>();

                // A new DischargeSummaryService is created for this call with the mapped user. The
                // PDF bytes go through unmapped, next to the mapped metadata, patient and
                // attachments.
                var response = new DischargeSummaryService(user)
                    .UploadDischargeSummaryLevel1A(
                        request.PdfDocument,
                        cdaHeaderMetadata,
                        patientIdentifier,
                        cdaAttachments);

                // The business response is mapped back to the contract type. An exception from
                // this mapping is also caught below.
                return response.Map<UploadDischargeSummaryLevel1AResponse>();
            }
            catch (PcehrServiceException pcehrEx)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToUploadDischargeSummaryLevel1A, pcehrEx, user,
                    LogMessage.Unknown);
                // Throwing FaultException<T> sends a typed SOAP fault to the client; the handlers
                // pair PcehrServiceException, HiServiceException, ItemNotFoundException and
                // InvalidUserException each with its own fault type.
                throw pcehrEx.Map<FaultException<PcehrServiceFault>>();
            }
            catch (HiServiceException hiEx)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToUploadDischargeSummaryLevel1A, hiEx, user,
                    LogMessage.Unknown);
                throw hiEx.Map<FaultException<HiServiceFault>>();
            }
            catch (ItemNotFoundException infEx)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToUploadDischargeSummaryLevel1A, infEx, user,
                    LogMessage.Unknown);
                throw infEx.Map<FaultException<ItemNotFoundFault>>();
            }
            catch (InvalidUserException invEx)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToUploadDischargeSummaryLevel1A, invEx, user,
                    LogMessage.Unknown);
                throw invEx.Map<FaultException<InvalidUserFault>>();
            }
            catch (Exception ex)
            {
                // Any exception not matched above, including mapping errors, is logged and
                // returned as a ServiceOperationFault.
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToUploadDischargeSummaryLevel1A, ex, user,
                    LogMessage.Unknown);
                throw ex.Map<FaultException<ServiceOperationFault>>();
            }
        }

        /// <summary>
        /// Refreshes one patient's participation status for a disclosure facility, using the
        /// caller's force-refresh option, and maps the resulting status into the contract response.
        /// </summary>
        public RefreshPatientParticipationStatusResponse RefreshPatientParticipationStatus(RefreshPatientParticipationStatusRequest request)
        {
            ValidateRequest(request);

            // All four inputs are mapped before the try block, so an exception during mapping
            // propagates without the logging and fault conversion the handlers below apply.
            var user = request.User.Map<UserDetails>();
            var disclosureFacility = request.DisclosureFacility.Map<HospitalIdentifier>();
            var patientIdentifier = request.PatientIdentifier.Map<PatientIdentifierBase>();
            var refreshOption = request.ForceRefresh.Map<ForceRefreshOption>();

            try { 
            // Calls the same business method as the legacy overload at the end of this class, but
            // failures here become faults rather than a HipsResponse.
            var response = new CheckPatientParticipation()
                .RefreshPatientParticipationStatus(
                    patientIdentifier: patientIdentifier,
                    disclosureFacility: disclosureFacility,
                    forceRefresh: refreshOption,
                    user:user
                    );
            return response.Map<RefreshPatientParticipationStatusResponse>();
            }
            catch (PcehrServiceException pcehrEx)
            {
                // These handlers log with
                // LogMessage.SoapToHipsRequestAcknowledgementPollingQueueProcessor and otherwise
                // use the same exception-to-fault pairing as the upload operation.
                EventLogger.WriteLog(ResponseStrings.ErrorRetrievingPatientParticipationStatus, pcehrEx, user,
                    LogMessage.SoapToHipsRequestAcknowledgementPollingQueueProcessor);
                throw pcehrEx.Map<FaultException<PcehrServiceFault>>();
            }
            catch (HiServiceException hiEx)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorRetrievingPatientParticipationStatus, hiEx, user,
                    LogMessage.SoapToHipsRequestAcknowledgementPollingQueueProcessor);
                throw hiEx.Map<FaultException<HiServiceFault>>();
            }
            catch (ItemNotFoundException infEx)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorRetrievingPatientParticipationStatus, infEx, user,
                    LogMessage.SoapToHipsRequestAcknowledgementPollingQueueProcessor);
                throw infEx.Map<FaultException<ItemNotFoundFault>>();
            }
            catch (InvalidUserException invEx)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorRetrievingPatientParticipationStatus, invEx, user,
                    LogMessage.SoapToHipsRequestAcknowledgementPollingQueueProcessor);
                throw invEx.Map<FaultException<InvalidUserFault>>();
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorRetrievingPatientParticipationStatus, ex, user,
                    LogMessage.SoapToHipsRequestAcknowledgementPollingQueueProcessor);
                throw ex.Map<FaultException<ServiceOperationFault>>();
            }
        }

        /// <summary>
        /// Answers whether the patient's PCEHR is advertised, turning a non-success HipsResponse
        /// into a fault instead of returning it to the client.
        /// </summary>
        public IsPcehrAdvertisedLocalResponse IsPcehrAdvertisedLocal(IsPcehrAdvertisedLocalRequest request)
        {
            ValidateRequest(request);

            var user = request.User.Map<UserDetails>();
            var patientIdentifier = request.PatientIdentifier.Map<PatientIdentifierBase>();
            try
            {
                var doesPcehrExist = new DoesPcehrExist();
                // Differs from the legacy IsPcehrAdvertised by passing DateTime.MinValue instead
                // of a date of birth and true instead of false as the final argument.
                var response = doesPcehrExist.IsPcehrAdvertised(patientIdentifier, DateTime.MinValue, user, true);
                // A non-success status becomes a HipsResponseException, so it goes through the
                // same logging and fault mapping as thrown failures rather than reaching the
                // client as a normal response.
                if (response.HipsResponse.Status != HipsResponseIndicator.Success)
                {
                    throw new HipsResponseException(response.HipsResponse);
                }
                return response.Map<IsPcehrAdvertisedLocalResponse>();
            }
            catch (ItemNotFoundException infEx)
            {
                // This method has no dedicated handlers for PcehrServiceException or
                // HiServiceException. Whatever the two handlers here do not match is reported as a
                // ServiceOperationFault.
                EventLogger.WriteLog(ResponseStrings.ErrorRetrievingIsPcehrAdvertised, infEx, user,
                    LogMessage.IsPCEHRAdvertised);
                throw infEx.Map<FaultException<ItemNotFoundFault>>();
            }
            catch (InvalidUserException invEx)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorRetrievingIsPcehrAdvertised, invEx, user,
                    LogMessage.IsPCEHRAdvertised);
                throw invEx.Map<FaultException<InvalidUserFault>>();
            }

            catch (Exception ex)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorRetrievingIsPcehrAdvertised, ex, user,
                    LogMessage.IsPCEHRAdvertised);
                throw ex.Map<FaultException<ServiceOperationFault>>();
            }
        }

        /// <summary>
        /// Hands the pathology HL7 message, report and report location to
        /// PathologyImagingService.QueuePathology, with the service created for the mapped user.
        /// </summary>
        public UploadOrRemovePathologyResponse UploadOrRemovePathology(UploadOrRemovePathologyRequest request)
        {
            ValidateRequest(request);

            var user = request.User.Map<UserDetails>();

            try
            {
                var hipsResponse = new PathologyImagingService(user).QueuePathology(
                    request.HL7Message,
                    request.Report,
                    request.ReportLocation);

                // A non-success status is raised as a HipsResponseException, so it reaches the
                // client as a fault through the handlers below.
                if (hipsResponse.Status != HipsResponseIndicator.Success)
                {
                    throw new HipsResponseException(hipsResponse);
                }
                return hipsResponse.Map<UploadOrRemovePathologyResponse>();
            }
            catch (PcehrServiceException pcehrEx)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToUploadPathologyResultReport, pcehrEx, user,
                    LogMessage.Unknown);
                throw pcehrEx.Map<FaultException<PcehrServiceFault>>();
            }
            catch (HiServiceException hiEx)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToUploadPathologyResultReport, hiEx, user,
                    LogMessage.Unknown);
                throw hiEx.Map<FaultException<HiServiceFault>>();
            }
            catch (ItemNotFoundException infEx)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToUploadPathologyResultReport, infEx, user,
                    LogMessage.Unknown);
                throw infEx.Map<FaultException<ItemNotFoundFault>>();
            }
            catch (InvalidUserException invEx)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToUploadPathologyResultReport, invEx, user,
                    LogMessage.Unknown);
                throw invEx.Map<FaultException<InvalidUserFault>>();
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToUploadPathologyResultReport, ex, user,
                    LogMessage.Unknown);
                throw ex.Map<FaultException<ServiceOperationFault>>();
            }
        }

        /// <summary>
        /// Hands the imaging HL7 message, report and report location to
        /// PathologyImagingService.QueueImaging and maps the returned HipsResponse straight into
        /// the contract response.
        /// </summary>
        public UploadOrRemoveImagingResponse UploadOrRemoveImaging(UploadOrRemoveImagingRequest request)
        {
            ValidateRequest(request);

            var user = request.User.Map<UserDetails>();
            try
            {
                // Unlike UploadOrRemovePathology, the status is not checked here, so a non-success
                // result is returned as an ordinary response rather than a fault.
                return
                    new PathologyImagingService(user).QueueImaging(
                        request.HL7Message,
                        request.Report,
                        request.ReportLocation)
                        .Map<UploadOrRemoveImagingResponse>();
            }
            catch (PcehrServiceException pcehrEx)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToUploadDiagnosticImagingExamReport, pcehrEx, user,
                    LogMessage.Unknown);
                throw pcehrEx.Map<FaultException<PcehrServiceFault>>();
            }
            catch (HiServiceException hiEx)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToUploadDiagnosticImagingExamReport, hiEx, user,
                    LogMessage.Unknown);
                throw hiEx.Map<FaultException<HiServiceFault>>();
            }
            catch (ItemNotFoundException infEx)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToUploadDiagnosticImagingExamReport, infEx, user,
                    LogMessage.Unknown);
                throw infEx.Map<FaultException<ItemNotFoundFault>>();
            }
            catch (InvalidUserException invEx)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToUploadDiagnosticImagingExamReport, invEx, user,
                    LogMessage.Unknown);
                throw invEx.Map<FaultException<InvalidUserFault>>();
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToUploadDiagnosticImagingExamReport, ex, user,
                    LogMessage.Unknown);
                throw ex.Map<FaultException<ServiceOperationFault>>();
            }
        }

        /// <summary>
        /// Fetches the health record overview view. Failures reported inside the HipsResponse are
        /// not thrown; they become Status = Fail with the non-empty HIPS messages. Thrown
        /// exceptions still become faults.
        /// </summary>
        public GetHealthRecordOverviewResponse GetHealthRecordOverview(GetHealthRecordOverviewRequest request)
        {
            ValidateRequest(request);

            var user = request.User.Map<UserDetails>();
            var patientIdentifier = request.PatientIdentifier.Map<PatientIdentifierBase>();
            try
            {
                var viewInvoker = new GetViewInvoker();
                // ClinicalSynopsisLength is the only request value copied into the view request,
                // and it is passed through unchanged.
                var viewRequest = new HealthRecordOverviewViewRequest
                {
                    ClinicalSynopsisLength = request.ClinicalSynopsisLength
                };
                var response = viewInvoker.GetHealthRecordOverviewView(
                        patientIdentifier, user, viewRequest);
                // Collects the three HIPS message strings. Null or empty ones are dropped below: a
                // null error message, description "X" and empty details yield exactly one Message.
                var messages = new List<string>
                {
                    response.HipsResponse.HipsErrorMessage,
                    response.HipsResponse.ResponseCodeDescription,
                    response.HipsResponse.ResponseCodeDetails
                };

                // Only HipsResponseIndicator.Success maps to Success; every other indicator value
                // collapses to Fail.
                var responseStatus = response.HipsResponse.Status == HipsResponseIndicator.Success
                    ? ResponseStatus.Success
                    : ResponseStatus.Fail;
                var mappedMessages = messages.Where(message => !string.IsNullOrEmpty(message)).Map<List<Message>>();
                // The overview is mapped whatever the status, so a failed call still returns
                // whatever HealthRecordOverview the view response carried.
                var mappedHealthRecordOverview = response.HealthRecordOverview.Map<HealthRecordOverview>();
                return new GetHealthRecordOverviewResponse
                {
                    Status = responseStatus,
                    Data = mappedHealthRecordOverview,
                    Messages = mappedMessages,
                };
            }
            catch (ItemNotFoundException infEx)
            {
                // Each handler logs with LogMessage.ViewNoViewItems but picks its message by
                // exception type: no items, a user issue, or a general view error.
                EventLogger.WriteLog(ResponseStrings.ErrorViewHasNoItems, infEx, user, LogMessage.ViewNoViewItems);
                throw infEx.Map<FaultException<ItemNotFoundFault>>();
            }
            catch (InvalidUserException invEx)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorRetrievingViewUserIssue, invEx, user, LogMessage.ViewNoViewItems);
                throw invEx.Map<FaultException<InvalidUserFault>>();
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorRetrievingView, ex, user, LogMessage.ViewNoViewItems);
                throw ex.Map<FaultException<ServiceOperationFault>>();
            }
        }

        /// <summary>
        /// Fetches pathology report views between DateFrom and DateTo. Status and messages are
        /// handled as in GetHealthRecordOverview, and the individual's profile from the view
        /// metadata is added.
        /// </summary>
        public GetPathologyReportViewResponse GetPathologyReportView(GetPathologyReportViewRequest request)
        {
            ValidateRequest(request);

            var user = request.User.Map<UserDetails>();
            var patientIdentifier = request.PatientIdentifier.Map<PatientIdentifierBase>();
            try
            {
                var viewInvoker = new GetViewInvoker();
                var viewRequest = new PathologyReportViewRequest()
                {
                    FromDate = request.DateFrom,
                    ToDate = request.DateTo
                };
                var response = viewInvoker.GetPathologyReportView(
                        patientIdentifier, user, viewRequest);
                var messages = new List<string>
                {
                    response.HipsResponse.HipsErrorMessage,
                    response.HipsResponse.ResponseCodeDescription,
                    response.HipsResponse.ResponseCodeDetails
                };

                var responseStatus = response.HipsResponse.Status == HipsResponseIndicator.Success
                    ? ResponseStatus.Success
                    : ResponseStatus.Fail;
                var mappedMessages = messages.Where(message => !string.IsNullOrEmpty(message)).Map<List<Message>>();
                // The report list is read without a null check. If PathologyReports is null, the
                // resulting NullReferenceException ends as a ServiceOperationFault from the
                // generic handler.
                var mappedPathologyReports = response.PathologyReports.pathologyReport.Map<List<PathologyReport>>();
                // The null-conditional operator skips the whole chain, including Map, when
                // viewMetadata is null, which leaves Individual null rather than throwing.
                var mappedIndividualProfile = response.PathologyReports.viewMetadata?.individualProfile.Map<IndividualProfile>();
                return new GetPathologyReportViewResponse
                {
                    Status = responseStatus,
                    Data = mappedPathologyReports,
                    Messages = mappedMessages,
                    Individual = mappedIndividualProfile
                };
            }
            catch (ItemNotFoundException infEx)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorViewHasNoItems, infEx, user, LogMessage.ViewNoViewItems);
                throw infEx.Map<FaultException<ItemNotFoundFault>>();
            }
            catch (InvalidUserException invEx)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorRetrievingViewUserIssue, invEx, user, LogMessage.ViewNoViewItems);
                throw invEx.Map<FaultException<InvalidUserFault>>();
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorRetrievingView, ex, user, LogMessage.ViewNoViewItems);
                throw ex.Map<FaultException<ServiceOperationFault>>();
            }
        }

        /// <summary>
        /// Same flow as GetPathologyReportView, for diagnostic imaging reports, calling
        /// GetDiagnosticReportView on the view invoker.
        /// </summary>
        public GetDiagnosticImagingReportViewResponse GetDiagnosticImagingReportView(GetDiagnosticImagingReportViewRequest request)
        {
            ValidateRequest(request);

            var user = request.User.Map<UserDetails>();
            var patientIdentifier = request.PatientIdentifier.Map<PatientIdentifierBase>();
            try
            {
                var viewInvoker = new GetViewInvoker();
                var viewRequest = new DiagnosticImagingReportViewRequest()
                {
                    FromDate = request.DateFrom,
                    ToDate = request.DateTo
                };
                var response = viewInvoker.GetDiagnosticReportView(
                        patientIdentifier, user, viewRequest);
                var messages = new List<string>
                {
                    response.HipsResponse.HipsErrorMessage,
                    response.HipsResponse.ResponseCodeDescription,
                    response.HipsResponse.ResponseCodeDetails
                };

                var responseStatus = response.HipsResponse.Status == HipsResponseIndicator.Success
                    ? ResponseStatus.Success
                    : ResponseStatus.Fail;
                var mappedMessages = messages.Where(message => !string.IsNullOrEmpty(message)).Map<List<Message>>();
                // As in the pathology view, the report list is read without a null check, while a
                // null viewMetadata just leaves Individual null.
                var mappedDiagnosticImagingReport = response.DiagnosticImagingReports.diagnosticImagingReport.Map<List<DiagnosticImagingReport>>();
                var mappedIndividualProfile = response.DiagnosticImagingReports.viewMetadata?.individualProfile.Map<IndividualProfile>();
                return new GetDiagnosticImagingReportViewResponse
                {
                    Status = responseStatus,
                    Data = mappedDiagnosticImagingReport,
                    Messages = mappedMessages,
                    Individual = mappedIndividualProfile
                };
            }
            catch (ItemNotFoundException infEx)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorViewHasNoItems, infEx, user, LogMessage.ViewNoViewItems);
                throw infEx.Map<FaultException<ItemNotFoundFault>>();
            }
            catch (InvalidUserException invEx)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorRetrievingViewUserIssue, invEx, user, LogMessage.ViewNoViewItems);
                throw invEx.Map<FaultException<InvalidUserFault>>();
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorRetrievingView, ex, user, LogMessage.ViewNoViewItems);
                throw ex.Map<FaultException<ServiceOperationFault>>();
            }
        }

        /// <summary>
        /// Legacy upload. It builds a DocumentUploadBeforeQueue from the CDA bytes, patient,
        /// admission date, attachments and optional format code (null when omitted) and returns its
        /// HipsResponse directly.
        /// </summary>
        public HipsResponse UploadOrSupersedeDocument(byte[] cdaDocument, PatientIdentifierBase patientIdentifier, UserDetails user, Attachment[] attachments, DateTime admissionDate,
            string documentFormatCode = null)
        {
            var upload = new DocumentUploadBeforeQueue(user,
                patientIdentifier, admissionDate, cdaDocument, attachments, documentFormatCode);

            return upload.UploadOrSupersedeDocument();
        }

        /// <summary>
        /// Legacy removal of a document set, identified by documentSetId, within the patient's
        /// episode for the given admission date.
        /// </summary>
        public HipsResponse Remove(PatientIdentifierBase patientIdentifier, DateTime admissionDate, string documentSetId,
            RemovalReason reason, UserDetails user, byte[] auditInformation)
        {
            var remove = new DocumentRemovalBeforeQueue(patientIdentifier, admissionDate, user, documentSetId);
            // The patient episode must load before Remove is called. On any non-success status
            // that response is returned as is and no removal is attempted.
            var response = remove.LoadPatientEpisode();
            if (response.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            return remove.Remove(reason, auditInformation);
        }

        /// <summary>
        /// The operation status queries each build a new OperationQuery and return its result
        /// unchanged, with no exception handling at this layer.
        /// </summary>
        public OperationStatus GetOperationStatus(PatientIdentifierBase patientIdentifier, DateTime admissionDate, UserDetails user)
        {
            var queryer = new OperationQuery();
            return queryer.GetOperationStatus(patientIdentifier, admissionDate, user);
        }

        /// <summary>
        /// Looks up a single queued operation by its message queue id.
        /// </summary>
        public IndividualOperationStatus GetIndividualOperationStatus(int pcehrMessageQueueId, UserDetails user)
        {
            var queryer = new OperationQuery();
            return queryer.GetIndividualOperationStatus(pcehrMessageQueueId, user);
        }

        /// <summary>
        /// Filters queued operations by time range, operation types, statuses and patients; all of
        /// these are forwarded to OperationQuery as given.
        /// </summary>
        public QueuedOperationStatus GetQueuedOperationList(DateTime dateTimeFrom, DateTime dateTimeTo, IList<QueueOperation> queueOperation, IList<QueueStatus> queueStatus, IList<PatientIdentifierBase> patientIdentifier,
            UserDetails user)
        {
            var queryer = new OperationQuery();
            return queryer.GetQueuedOperationList(dateTimeFrom, dateTimeTo, queueOperation, queueStatus, patientIdentifier, user);
        }

        /// <summary>
        ///     Determines whether a patient has a PCEHR
        /// </summary>
        /// <param name="patientIdentifier">patient Identifier</param>
        /// <param name="dateOfBirth">The date of birth.</param>
        /// <param name="user">The user.</param>
        /// <returns>DoesPcehrExistResponse class</returns>
        public DoesPcehrExistResponse IsPcehrAdvertised(PatientIdentifierBase patientIdentifier, DateTime dateOfBirth, UserDetails user)
        {
            // Passes false as the final argument; IsPcehrAdvertisedLocal makes the same call with
            // true and DateTime.MinValue.
            var doesPcehrExist = new DoesPcehrExist();
            return doesPcehrExist.IsPcehrAdvertised(patientIdentifier, dateOfBirth, user, false);
        }

        /// <summary>
        ///     Returns change history view
        /// </summary>
        /// <param name="patientIdentifier">patient Identifier</param>
        /// <param name="user">The user.</param>
        /// <param name="documentUniqueId">The document unique id.</param>
        /// <returns>ChangeHistoryViewResponse&lt;T&gt;</returns>
        public ChangeHistoryViewResponse<PatientIdentifierBase> GetChangeHistoryView(
            PatientIdentifierBase patientIdentifier,
            UserDetails user,
            string documentUniqueId)
        {
            // The view is used through the IProvideChangeHistoryView alias, which refers to the
            // PcehrSchemas.Views interface.
            IProvideChangeHistoryView view = new ChangeHistoryView();
            return view.GetChangeHistoryView(patientIdentifier, user, documentUniqueId);
        }

        /// <summary>
        ///     Returns all documents
        /// </summary>
        /// <param name="patientIdentifier">patient Identifier</param>
        /// <param name="user">The user.</param>
        /// <returns>DocumentListResponse class</returns>
        public DocumentListResponse<PatientIdentifierBase> GetDocumentList(PatientIdentifierBase patientIdentifier,
            UserDetails user)
        {
            // Each GetDocumentList overload creates its own DocumentList and forwards to the
            // matching interface overload. The overloads differ only in which filters they pass.
            IProvideDocumentList view = new DocumentList();
            return view.GetDocumentList(patientIdentifier, user);
        }

        /// <summary>
        ///     Returns all documents
        /// </summary>
        /// <param name="patientIdentifier">patient Identifier</param>
        /// <param name="user">The user.</param>
        /// <param name="creationTimeStart">The creation time start.</param>
        /// <param name="creationTimeEnd">The creation time end.</param>
        /// <param name="serviceTimeStart">The service time start.</param>
        /// <param name="serviceTimeEnd">The service time end.</param>
        /// <returns>
        /// DocumentListResponse class
        /// </returns>
        public DocumentListResponse<PatientIdentifierBase> GetDocumentList(PatientIdentifierBase patientIdentifier,
            UserDetails user,
            DateTime? creationTimeStart,
            DateTime? creationTimeEnd,
            DateTime? serviceTimeStart,
            DateTime? serviceTimeEnd)
        {
            IProvideDocumentList view = new DocumentList();
            // Null time bounds are forwarded as null; how a missing bound is treated is left to
            // DocumentList.
            return view.GetDocumentList(patientIdentifier, user,
                creationTimeStart, creationTimeEnd, serviceTimeStart, serviceTimeEnd);
        }

        /// <summary>
        ///     Returns all documents
        /// </summary>
        /// <param name="patientIdentifier">patient Identifier</param>
        /// <param name="user">The user.</param>
        /// <param name="documentStatus">The document status</param>
        /// <param name="creationTimeStart">The creation time start.</param>
        /// <param name="creationTimeEnd">The creation time end.</param>
        /// <param name="serviceTimeStart">The service time start.</param>
        /// <param name="serviceTimeEnd">The service time end.</param>
        /// <returns>
        /// DocumentListResponse class
        /// </returns>
        public DocumentListResponse<PatientIdentifierBase> GetDocumentList(PatientIdentifierBase patientIdentifier,
            UserDetails user,
            IList<DocumentStatus> documentStatus,
            DateTime? creationTimeStart,
            DateTime? creationTimeEnd,
            DateTime? serviceTimeStart,
            DateTime? serviceTimeEnd)
        {
            IProvideDocumentList view = new DocumentList();
            // Adds a list of document statuses to the four time filters.
            return view.GetDocumentList(patientIdentifier, user,
                documentStatus,
                creationTimeStart, creationTimeEnd, serviceTimeStart, serviceTimeEnd);
        }

        /// <summary>
        ///     Returns only active documents
        /// </summary>
        /// <param name="patientIdentifier">patient Identifier</param>
        /// <param name="user">The user.</param>
        /// <returns>DocumentListResponse class</returns>
        public DocumentListResponse<PatientIdentifierBase> GetDocumentListActive(PatientIdentifierBase patientIdentifier,
            UserDetails user)
        {
            IProvideDocumentList view = new DocumentList();
            // The active-only variants call GetDocumentListActive instead of GetDocumentList on
            // the same kind of view object.
            return view.GetDocumentListActive(patientIdentifier, user);
        }

        /// <summary>
        ///     Returns only active documents
        /// </summary>
        /// <param name="patientIdentifier">patient Identifier</param>
        /// <param name="user">The user.</param>
        /// <param name="creationTimeStart">The creation time start.</param>
        /// <param name="creationTimeEnd">The creation time end.</param>
        /// <param name="serviceTimeStart">The service time start.</param>
        /// <param name="serviceTimeEnd">The service time end.</param>
        /// <returns>
        /// DocumentListResponse class
        /// </returns>
        public DocumentListResponse<PatientIdentifierBase> GetDocumentListActive(PatientIdentifierBase patientIdentifier,
            UserDetails user,
            DateTime? creationTimeStart,
            DateTime? creationTimeEnd,
            DateTime? serviceTimeStart,
            DateTime? serviceTimeEnd)
        {
            IProvideDocumentList view = new DocumentList();
            return view.GetDocumentListActive(patientIdentifier, user,
                creationTimeStart, creationTimeEnd, serviceTimeStart, serviceTimeEnd);
        }

        /// <summary>
        ///     Returns documents requesting query filters
        /// </summary>
        /// <param name="patientIdentifier">patient Identifier</param>
        /// <param name="user">The user.</param>
        /// <param name="docQuery">The doc query.</param>
        public DocumentListResponse<PatientIdentifierBase> GetDocumentList(PatientIdentifierBase patientIdentifier, UserDetails user, DocumentQuery docQuery)
        {
            IProvideDocumentList view = new DocumentList();
            // The filters come from a single DocumentQuery object rather than separate parameters.
            return view.GetDocumentList(patientIdentifier, user, docQuery);
        }

        public GainPcehrAccessResponse GainAccessWithOutCode(PatientIdentifierBase patientIdentifier, UserDetails user)
        {
            // The three access operations each create a GainPcehrAccess and choose the access path
            // by method: without a code, with the supplied access code, or emergency access.
            var gainAccess = new GainPcehrAccess();
            return gainAccess.GainAccessWithOutCode(patientIdentifier, user);
        }

        public GainPcehrAccessResponse GainAccessWithCode(PatientIdentifierBase patientIdentifier, string AccessCode, UserDetails user)
        {
            var gainAccess = new GainPcehrAccess();
            return gainAccess.GainAccessWithCode(patientIdentifier, AccessCode, user);
        }

        public GainPcehrAccessResponse GainAccessEmergency(PatientIdentifierBase patientIdentifier, UserDetails user)
        {
            var gainAccess = new GainPcehrAccess();
            return gainAccess.GainAccessEmergency(patientIdentifier, user);
        }

        public DocumentResponse RetrieveDocument(PatientIdentifierBase patientIdentifier, UserDetails user,
            DocumentRequest request)
        {
            // Retrieves the one document described by the DocumentRequest, using a new
            // DownloadDocument.
            var documentDownload = new DownloadDocument();
            return documentDownload.RetrieveDocument(patientIdentifier, user, request);
        }

        public ViewResponse GetView(PatientIdentifierBase patientIdentifier, UserDetails user, ViewRequestBase request)
        {
            // The legacy view calls return the GetViewInvoker response unchanged. They skip the
            // status and message translation that the request-based view operations apply.
            var viewInvoker = new GetViewInvoker();
            return viewInvoker.GetCdaView(patientIdentifier, user, request);
        }

        public PathologyViewResponse GetPathologyReportView(PatientIdentifierBase patientIdentifier, UserDetails user, ViewRequestBase request)
        {
            // This overload takes business types and any ViewRequestBase, whereas the
            // request-based overload builds a PathologyReportViewRequest from a date range.
            var viewInvoker = new GetViewInvoker();
            return viewInvoker.GetPathologyReportView(patientIdentifier, user, request);
        }

        public HealthRecordOverviewViewResponse GetHealthRecordOverviewView(PatientIdentifierBase patientIdentifier, UserDetails user, ViewRequestBase request)
        {
            var viewInvoker = new GetViewInvoker();
            return viewInvoker.GetHealthRecordOverviewView(patientIdentifier, user, request);
        }

        /// <summary>
        ///     Lists uploaded document from local database
        /// </summary>
        public LocalClinicalDocumentListResponse ListUploadedDocuments(UserDetails user, string sourceSystemSetId,
            PatientIdentifierBase patientIdentifier)
        {
            // Uses the data-store metadata type by full name, because the
            // LocalClinicalDocumentMetaData alias at the top of the file refers to the
            // PcehrSchemas type.
            List<HIPS.PcehrDataStore.Schemas.LocalClinicalDocumentMetaData> response;

            var docLogic = new LocalClinicalDocumentLogic();
            // The list comes back through the out parameter, next to the HipsResponse that
            // describes the outcome.
            HipsResponse hipsResponse =
                docLogic.ListLocalUploadedDocuments(user, patientIdentifier, out response, sourceSystemSetId);

            var result = new LocalClinicalDocumentListResponse();
            // When the logic returns a null list, DocumentList is not assigned and only the
            // HipsResponse describes the result.
            if (response != null)
            {
                result.DocumentList = response.Map<List<LocalClinicalDocumentMetaData>>();
            }

            // The patient identifier and HipsResponse are set in every case, so callers can read
            // the outcome even when no list was produced.
            result.PatientIdentifier = patientIdentifier;
            result.HipsResponse = hipsResponse;
            return result;
        }

        /// <summary>
        ///     Gets the local uploaded document.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="sourceSystemSetId">The source system set id.</param>
        /// <param name="sourceSystemDocumentId">The source system document id.</param>
        /// <param name="patientIdentifier">The patient identifier.</param>
        public LocalClinicalDocumentResponse<PatientIdentifierBase> GetLocalUploadedDocument(UserDetails user, string sourceSystemSetId,
            string sourceSystemDocumentId, PatientIdentifierBase patientIdentifier)
        {
            var docLogic = new LocalClinicalDocumentLogic();

            HIPS.PcehrDataStore.Schemas.LocalClinicalDocument response = null;
            IList<Attachment> attachments = null;
            byte[] cdaDocument = null;
            // Metadata, CDA bytes and attachments come back through out parameters. The document
            // is found by its source system set id and source system document id.
            HipsResponse hipsResponse =
                docLogic.GetLocalUploadedDocument(user, patientIdentifier, out response, out cdaDocument,
                    out attachments, sourceSystemSetId, sourceSystemDocumentId);

            var result = new LocalClinicalDocumentResponse<PatientIdentifierBase>();
            // Only the metadata is guarded against null. The document bytes and attachments are
            // copied as returned, whether or not metadata exists.
            if (response != null)
            {
                result.LocalClinicalDocumentMetaData = response.LocalClinicalDocumentMetaData.Map<LocalClinicalDocumentMetaData>();
            }
            result.Document = cdaDocument;
            result.Attachments = attachments;
            result.PatientIdentifier = patientIdentifier;
            result.HipsResponse = hipsResponse;
            return result;
        }

        /// <summary>
        /// Legacy participation refresh. Unlike the request-based overload it does not rethrow; a
        /// failure comes back as a HipsResponse mapped from the exception.
        /// </summary>
        public PatientParticipationResponse RefreshPatientParticipationStatus(UserDetails user,
            PatientIdentifierBase patientIdentifier, HospitalIdentifier disclosureFacility, ForceRefreshOption forceRefresh)
        {
            try
            {
                PatientParticipationStatus response =
                    new CheckPatientParticipation().RefreshPatientParticipationStatus(
                        patientIdentifier: patientIdentifier,
                        disclosureFacility: disclosureFacility,
                        forceRefresh: forceRefresh,
                        user: user
                        );

                // On success the single returned status is wrapped in a one-element
                // PatientParticipationList, with a Success HipsResponse that has no further
                // detail.
                return new PatientParticipationResponse
                {
                    Response = new HipsResponse(HipsResponseIndicator.Success, null),
                    PatientParticipationList = new[] { response }
                };
            }
            catch (Exception ex)
            {
                // Any exception is logged and converted into a HipsResponse;
                // PatientParticipationList is left unset in the failure response.
                EventLogger.WriteLog(ResponseStrings.ErrorRetrievingPatientParticipationStatus, ex, user,
                        LogMessage.SoapToHipsRequestAcknowledgementPollingQueueProcessor);
                var response = new PatientParticipationResponse
                {
                    Response = ex.Map<HipsResponse>()
                };

                return response;
            }
        }
    }
}
