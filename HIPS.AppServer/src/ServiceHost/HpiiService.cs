/*
 * Exposes HPI-I search, batch and local provider operations as a WCF service under two contracts.
 * The IHpiiServiceV2 methods all follow one pattern. Each validates the request and maps the
 * contract DTOs to schema objects with the inherited ObjectMapper. It then calls a new HpiiSearch
 * or HpiiLocalManagement for that one call, and any unwanted status is raised as a
 * HipsResponseException. The result is mapped back to a DTO response. Every exception in these
 * methods is mapped to a FaultException<ServiceOperationFault>, logged with its fault identifier
 * and rethrown. The IHpiiService methods take and return schema objects directly, pass a null
 * facility, and report failures inside the returned response instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using AutoMapper;
using HIPS.AppServer.HIPSServiceHost.Services;
using HIPS.AppServer.ServiceHost.Mapping;
using HIPS.CommonBusinessLogic.Hpii;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.Exceptions;
using HIPS.Common.DataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.Fault;
using HIPS.ServiceContracts.Hpii;
using HIPS.ServiceContracts.Hpii.DTO;
using HIPS.ServiceContracts.Hpii.Message;
using HIPS.ServiceContracts.ServiceInterfaces;
using HpiiSchemas = HIPS.HpiiSchemas;
using PcehrSchemas = HIPS.PcehrSchemas;
using DtoLocalProvider = HIPS.ServiceContracts.Hpii.DTO.LocalProvider;
using DtoLocalProviderIdentifier = HIPS.ServiceContracts.Hpii.DTO.LocalProviderIdentifier;
using DtoMessage = HIPS.ServiceContracts.Common.DTO.Message;
using HospitalIdentifier = HIPS.CommonSchemas.HospitalIdentifier;
using SchemaLocalProvider = HIPS.PcehrDataStore.Schemas.HealthProviderIndividual;
using SchemaLocalProviderIdentifier = HIPS.PcehrDataStore.Schemas.HospitalHealthProviderIndividual;

namespace HIPS.AppServer.ServiceHost
{
    /// <summary>
    /// No per-call state is kept on the instance; each operation builds its own business-logic
    /// object, so calls do not depend on one another's order.
    /// </summary>
    public class HpiiService : BaseService, IHpiiServiceV2, IHpiiService
    {
        #region IHpiiServiceV2 Members

        /// <summary>
        /// Retrieves the results of an HPI-I batch that was submitted earlier, returning them as a
        /// DTO response with any service messages.
        /// </summary>
        public HpiiBatchRetrieveResponse HpiiBatchRetrieve(HpiiBatchRetrieveRequest request)
        {
            // Validation runs before the try block, so a rejected request is not mapped to a
            // ServiceOperationFault or logged by the catch below.
            ValidateRequest(request, string.Empty);
            // Declared outside the try so the catch can pass it to the logger; it stays null if
            // the failure happens while mapping the user itself.
            UserDetails user = null;
            try
            {
                user = ObjectMapper.Map<UserDetails>(request.User);
                var requestSchema = ObjectMapper.Map<HpiiSchemas.HpiiBatchAsyncRetrieveRequest>(request);
                var facility = ObjectMapper.Map<HospitalIdentifier>(request.Facility);

                var hpiiSearch = new HpiiSearch();
                HpiiSchemas.HpiiBatchAsyncRetrieveResponse response = hpiiSearch.HpiiBatchRetrieve(requestSchema, user, facility);

                // Turning a non-success status into an exception sends it through the same fault
                // mapping and logging as any other error. As a result, a returned response always
                // carries Status Success.
                if (response.HipsResponse.Status != HipsResponseIndicator.Success)
                    throw new HipsResponseException(response.HipsResponse);

                BatchRetrieveResult results = ObjectMapper.Map<BatchRetrieveResult>(response);

                // The service messages from the underlying search response are passed through as
                // DTO messages; a missing message block yields an empty list.
                List<DtoMessage> messages = BuildMessageList(response.ServiceMessagesType);

                var result = new HpiiBatchRetrieveResponse
                {
                    Status = ResponseStatus.Success,
                    Data = results,
                    Messages = messages
                };

                return result;
            }
            catch (Exception ex)
            {
                // The mapped fault's FaultIdentifier is written into the log text, so a fault seen
                // by the client can be matched to this log entry.
                var mappedException = ObjectMapper.Map<FaultException<ServiceOperationFault>>(ex);
                EventLogger.WriteLog(
                    string.Format("{0} FaultIdentifier: [{1}]",
                    ResponseStrings.ErrorUnableToRetrieveHpiiQueryBatch, mappedException.Detail.FaultIdentifier),
                    ex, user, LogMessage.ProviderPortalExceptionOccurred);
                // The client receives the mapped fault, not the original exception.
                throw mappedException;
            }
        }

        /// <summary>
        /// Submits an HPI-I batch query and returns the submission result. Validation, status
        /// check, message building and fault handling work the same way as in HpiiBatchRetrieve.
        /// </summary>
        public HpiiBatchSubmitResponse HpiiBatchSubmit(HpiiBatchSubmitRequest request)
        {
            ValidateRequest(request, string.Empty);
            UserDetails user = null;
            try
            {
                user = ObjectMapper.Map<UserDetails>(request.User);
                var requestSchema = ObjectMapper.Map<HpiiSchemas.HpiiBatchAsyncSubmitRequest>(request);
                var facility = ObjectMapper.Map<HospitalIdentifier>(request.Facility);

                var hpiiSearch = new HpiiSearch();
                // The facility mapped from the request is passed on here, whereas the older
                // IHpiiService overload passes null.
                HpiiSchemas.HpiiBatchAsyncSubmitResponse response = hpiiSearch.HpiiBatchSubmit(requestSchema, user, facility);

                if (response.HipsResponse.Status != HipsResponseIndicator.Success)
                    throw new HipsResponseException(response.HipsResponse);

                BatchSubmitResult results = ObjectMapper.Map<BatchSubmitResult>(response);

                List<DtoMessage> messages = BuildMessageList(response.ServiceMessagesType);

                var result = new HpiiBatchSubmitResponse
                {
                    Status = ResponseStatus.Success,
                    Data = results,
                    Messages = messages
                };

                return result;
            }
            catch (Exception ex)
            {
                var mappedException = ObjectMapper.Map<FaultException<ServiceOperationFault>>(ex);
                // The log entry uses the submit-specific error text and log message, so batch
                // submit failures can be told apart from retrieve failures.
                EventLogger.WriteLog(
                    string.Format("{0} FaultIdentifier: [{1}]",
                    ResponseStrings.ErrorUnableToSubmitHpiiQueryBatch, mappedException.Detail.FaultIdentifier),
                    ex, user, LogMessage.ProviderPortalSubmitBatchResult);
                throw mappedException;
            }
        }

        /// <summary>
        /// Runs an HPI-I search by demographic details and returns the matches as a SearchResult
        /// together with the service messages.
        /// </summary>
        public HpiiDemographicSearchResponse HpiiDemographicSearch(HpiiDemographicSearchRequest request)
        {
            ValidateRequest(request, string.Empty);
            UserDetails user = null;
            try
            {
                user = ObjectMapper.Map<UserDetails>(request.User);
                var query = ObjectMapper.Map<HpiiSchemas.HpiiDemographicQuery>(request.Query);
                var facility = ObjectMapper.Map<HospitalIdentifier>(request.Facility);

                var hpiiSearch = new HpiiSearch();
                // Only the query, user and facility are passed on; any other fields of the request
                // are not used by this call.
                HpiiSchemas.HpiiQueryResponse response = hpiiSearch.HpiiDemographicSearch(query, user, facility);

                if (response.HipsResponse.Status != HipsResponseIndicator.Success)
                    throw new HipsResponseException(response.HipsResponse);

                SearchResult results = ObjectMapper.Map<SearchResult>(response);

                List<DtoMessage> messages = BuildMessageList(response.ServiceMessagesType);

                var result = new HpiiDemographicSearchResponse
                {
                    Status = ResponseStatus.Success,
                    Data = results,
                    Messages = messages
                };

                return result;
            }
            catch (Exception ex)
            {
                var mappedException = ObjectMapper.Map<FaultException<ServiceOperationFault>>(ex);
                EventLogger.WriteLog(
                    string.Format("{0} FaultIdentifier: [{1}]",
                    ResponseStrings.ErrorUnableToPerformHpiiDemographicSearch, mappedException.Detail.FaultIdentifier),
                    ex, user, LogMessage.ProviderPortalDemographicSearch);
                throw mappedException;
            }
        }

        /// <summary>
        /// Searches by identifier. It calls HpiiValidation on HpiiSearch and maps the result to the
        /// same SearchResult type used by the demographic search.
        /// </summary>
        public HpiiIdentifierSearchResponse HpiiIdentifierSearch(HpiiIdentifierSearchRequest request)
        {
            ValidateRequest(request, string.Empty);
            UserDetails user = null;
            try
            {
                user = ObjectMapper.Map<UserDetails>(request.User);
                var query = ObjectMapper.Map<HpiiSchemas.HpiiIdentifierQuery>(request.Query);
                var facility = ObjectMapper.Map<HospitalIdentifier>(request.Facility);

                var hpiiSearch = new HpiiSearch();
                HpiiSchemas.HpiiQueryResponse response = hpiiSearch.HpiiValidation(query, user, facility);

                if (response.HipsResponse.Status != HipsResponseIndicator.Success)
                    throw new HipsResponseException(response.HipsResponse);

                SearchResult results = ObjectMapper.Map<SearchResult>(response);

                List<DtoMessage> messages = BuildMessageList(response.ServiceMessagesType);

                var result = new HpiiIdentifierSearchResponse
                {
                    Status = ResponseStatus.Success,
                    Data = results,
                    Messages = messages
                };

                return result;
            }
            catch (Exception ex)
            {
                var mappedException = ObjectMapper.Map<FaultException<ServiceOperationFault>>(ex);
                EventLogger.WriteLog(
                    string.Format("{0} FaultIdentifier: [{1}]",
                    ResponseStrings.ErrorUnableToPerformHpiiValidation, mappedException.Detail.FaultIdentifier),
                    ex, user, LogMessage.ProviderPortalIdentifierSearch);
                throw mappedException;
            }
        }

        /// <summary>
        /// Lists the local providers for a hospital and attaches to each one the local provider
        /// identifiers that share its code.
        /// </summary>
        public ListLocalProviderResponse ListLocalProviders(ListLocalProviderRequest request)
        {
            ValidateRequest(request, string.Empty);
            UserDetails user = null;
            try
            {
                user = ObjectMapper.Map<UserDetails>(request.User);
                var hospitalIdentifier = ObjectMapper.Map<HospitalIdentifier>(request.HospitalIdentifier);

                List<SchemaLocalProviderIdentifier> localProviderIdentifiers;
                List<SchemaLocalProvider> localProviders;

                // Both lists are filled through out parameters and returned together with the
                // status, which is checked before either list is used.
                HipsResponse schemaResponse = new HpiiLocalManagement().ListLocalProviders(hospitalIdentifier, user, out localProviders, out localProviderIdentifiers);

                if (schemaResponse.Status != HipsResponseIndicator.Success)
                    throw new HipsResponseException(schemaResponse);

                // The three text fields of the response are collected here; the ones that are null
                // or empty are dropped when the messages are mapped below.
                List<String> schemaMessages = new List<String> { schemaResponse.HipsErrorMessage, schemaResponse.ResponseCodeDescription, schemaResponse.ResponseCodeDetails };

                List<DtoLocalProvider> localProvidersDto = ObjectMapper.Map<List<DtoLocalProvider>>(localProviders);

                List<DtoLocalProviderIdentifier> localProviderIdentifiersDto = ObjectMapper.Map<List<DtoLocalProviderIdentifier>>(localProviderIdentifiers);

                // Joins identifiers to providers by LocalProviderCode, scanning the whole
                // identifier list for each provider. For example, with providers A and B and
                // identifiers coded A, A and null, A gets two identifiers and B gets an empty
                // list. The null-coded identifier is not attached to any provider. Identifiers
                // whose code matches no provider are also left out of the response.
                foreach (var localProvider in localProvidersDto)
                    localProvider.LocalProviderIdentifiers = localProviderIdentifiersDto.Where(i => i.LocalProviderCode != null && i.LocalProviderCode == localProvider.LocalProviderCode).ToList();

                List<DtoLocalProvider> messageResult = localProvidersDto;

                // Each remaining non-empty string becomes one DTO message, so the message count is
                // between zero and three.
                List<DtoMessage> messages = ObjectMapper.Map<List<DtoMessage>>(schemaMessages.Where(message => !string.IsNullOrEmpty(message)));

                ResponseStatus status = schemaResponse.Status == HipsResponseIndicator.Success ? ResponseStatus.Success : ResponseStatus.Fail;

                var result = new ListLocalProviderResponse
                {
                    Status = status,
                    Data = messageResult,
                    Messages = messages
                };

                return result;
            }
            catch (Exception ex)
            {
                var mappedException = ObjectMapper.Map<FaultException<ServiceOperationFault>>(ex);
                EventLogger.WriteLog(
                    string.Format("{0} FaultIdentifier: [{1}]",
                    ResponseStrings.ErrorUnableToListLocalProviders, mappedException.Detail.FaultIdentifier),
                    ex, user, LogMessage.HospitalPortalExceptionOccurred);
                throw mappedException;
            }
        }

        /// <summary>
        /// Adds a local provider or edits an existing one for the given hospital. Unlike the other
        /// operations, some non-success statuses are returned to the caller instead of being raised
        /// as faults.
        /// </summary>
        public AddEditLocalProviderResponse AddEditLocalProvider(AddEditLocalProviderRequest request)
        {
            ValidateRequest(request, string.Empty);
            UserDetails user = null;
            try
            {
                user = ObjectMapper.Map<UserDetails>(request.User);
                var hospitalIdentifier = ObjectMapper.Map<HospitalIdentifier>(request.HospitalIdentifier);

                // The provider's code, IAM provider identifier, HPI-I and name parts are passed
                // through unchanged from the request; no DTO mapping is applied to them.
                HipsResponse schemaResponse = new HpiiLocalManagement().AddEditLocalProviders(hospitalIdentifier, request.LocalProviderCode, request.IamProviderIdentifier, request.Hpii, request.FamilyName, request.GivenNames, request.Suffix, request.Title, user);
                MessageLevel messageResult;

                switch (schemaResponse.Status)
                {
                    // A successful save still returns its message, at Information level.
                    case HipsResponseIndicator.Success: messageResult = MessageLevel.Information; break;
                    // A duplicate local provider code is not treated as a failure: the call still
                    // returns a response, but the status becomes Fail and the message is raised
                    // at Warning level so the caller can show it without a fault.
                    case HipsResponseIndicator.NotUnique: messageResult = MessageLevel.Warning; break;
                    // Several matching records also come back as a normal response with status
                    // Fail and an Error-level message. Any status not listed in this switch
                    // becomes a service fault.
                    case HipsResponseIndicator.MultipleDuplicatesFound: messageResult = MessageLevel.Error; break;
                    default: throw new HipsResponseException(schemaResponse);
                }


                // Only a single message is built, from the response code and the error message.
                // The response code description and details used by the other operations are not
                // included here.
                DtoMessage dtoMessage = new DtoMessage() { Code = schemaResponse.ResponseCode, Description = schemaResponse.HipsErrorMessage, Level = messageResult };

                // The message is kept only when its description is non-empty. A success with no
                // error text therefore returns an empty message list.
                List<DtoMessage> messages = new DtoMessage[] { dtoMessage }.Where(m => !string.IsNullOrEmpty(m.Description)).ToList();

                // Any status other than Success that gets this far is one of the two duplicate
                // cases above, so it is reported as Fail here, not thrown.
                ResponseStatus status = schemaResponse.Status == HipsResponseIndicator.Success ? ResponseStatus.Success : ResponseStatus.Fail;

                var result = new AddEditLocalProviderResponse
                {
                    Status = status,
                    Messages = messages
                };

                return result;
            }
            catch (Exception ex)
            {
                var mappedException = ObjectMapper.Map<FaultException<ServiceOperationFault>>(ex);
                EventLogger.WriteLog(
                    string.Format("{0} FaultIdentifier: [{1}]",
                    ResponseStrings.ErrorUnableToAddOrEditLocalProvider, mappedException.Detail.FaultIdentifier),
                    ex, user, LogMessage.HospitalPortalAddEditLocalProvider);
                throw mappedException;
            }
        }

        /// <summary>
        /// Adds a PAS and CIS identifier pair for an existing local provider, or replaces the
        /// current pair when request.Replace is set.
        /// </summary>
        public AddReplaceLocalProviderIdentifierResponse AddReplaceLocalProviderIdentifier(AddReplaceLocalProviderIdentifierRequest request)
        {
            ValidateRequest(request, string.Empty);
            UserDetails user = null;
            try
            {
                user = ObjectMapper.Map<UserDetails>(request.User);

                // The hospital identifier comes from the code and code system on the nested
                // LocalProviderIdentifier, not from a separate request field. If that nested
                // object is null, the resulting exception is raised inside the try and becomes a
                // fault.
                var hospitalIdentifier = new HospitalIdentifier(request.LocalProviderIdentifier.HospitalCode, request.LocalProviderIdentifier.HospitalCodeSystem);

                HipsResponse schemaResponse = new HpiiLocalManagement().AddReplaceLocalProviderIdentifier(hospitalIdentifier, request.LocalProviderIdentifier.LocalProviderCode, request.LocalProviderIdentifier.PasProviderIdentifier, request.LocalProviderIdentifier.CisProviderIdentifier, request.Replace, user);

                if (schemaResponse.Status != HipsResponseIndicator.Success)
                    throw new HipsResponseException(schemaResponse);

                // As in ListLocalProviders, up to three non-empty response texts become the
                // returned messages.
                List<String> schemaMessages = new List<String> { schemaResponse.HipsErrorMessage, schemaResponse.ResponseCodeDescription, schemaResponse.ResponseCodeDetails };

                List<DtoMessage> messages = ObjectMapper.Map<List<DtoMessage>>(schemaMessages.Where(message => !string.IsNullOrEmpty(message)));

                ResponseStatus status = schemaResponse.Status == HipsResponseIndicator.Success ? ResponseStatus.Success : ResponseStatus.Fail;

                var result = new AddReplaceLocalProviderIdentifierResponse
                {
                    Status = status,
                    Messages = messages
                };

                return result;
            }
            catch (Exception ex)
            {
                var mappedException = ObjectMapper.Map<FaultException<ServiceOperationFault>>(ex);
                EventLogger.WriteLog(
                    string.Format("{0} FaultIdentifier: [{1}]",
                    ResponseStrings.ErrorUnableToAddOrReplaceLocalProviderIdentifier, mappedException.Detail.FaultIdentifier),
                    ex, user, LogMessage.HospitalPortalAddReplaceCache);
                // The log message used for this operation is HospitalPortalAddReplaceCache.
                throw mappedException;
            }
        }

        /// <summary>
        /// Deactivates a local provider for a hospital, passing on the deactivation date from the
        /// request.
        /// </summary>
        public DeactivateLocalProviderResponse DeactivateLocalProvider(DeactivateLocalProviderRequest request)
        {
            ValidateRequest(request, string.Empty);
            UserDetails user = null;
            try
            {
                user = ObjectMapper.Map<UserDetails>(request.User);

                var hospitalIdentifier = ObjectMapper.Map<HospitalIdentifier>(request.HospitalIdentifier);

                // The date is passed to HpiiLocalManagement as given; no check of its value is
                // made in this method.
                HipsResponse schemaResponse = new HpiiLocalManagement().DeactivateLocalProvider(hospitalIdentifier, request.LocalProviderCode, request.DeactivatedDate, user);

                if (schemaResponse.Status != HipsResponseIndicator.Success)
                    throw new HipsResponseException(schemaResponse);

                List<String> schemaMessages = new List<String> { schemaResponse.HipsErrorMessage, schemaResponse.ResponseCodeDescription, schemaResponse.ResponseCodeDetails };

                List<DtoMessage> messages = ObjectMapper.Map<List<DtoMessage>>(schemaMessages.Where(message => !string.IsNullOrEmpty(message)));

                ResponseStatus status = schemaResponse.Status == HipsResponseIndicator.Success ? ResponseStatus.Success : ResponseStatus.Fail;

                var result = new DeactivateLocalProviderResponse
                {
                    Status = status,
                    Messages = messages
                };

                return result;
            }
            catch (Exception ex)
            {
                var mappedException = ObjectMapper.Map<FaultException<ServiceOperationFault>>(ex);
                EventLogger.WriteLog(
                    string.Format("{0} FaultIdentifier: [{1}]",
                    ResponseStrings.ErrorUnableToDeactivateLocalProvider, mappedException.Detail.FaultIdentifier),
                    ex, user, LogMessage.HospitalPortalDeactivateLocalProvider);
                throw mappedException;
            }
        }

        #endregion
        
        #region private helpers
        
        /// <summary>
        /// Map Torvirix messages to DTO messages
        /// </summary>
        private List<DtoMessage> BuildMessageList(torvirix.mcaR50.ProviderSearchForProviderIndividual.ServiceMessagesType torvirixMessages)
        {
            // An empty list, never null, is returned, so callers can assign the result to Messages
            // without a null check.
            var messages = new List<DtoMessage>();
            if (torvirixMessages != null)
            {
                // Only the serviceMessage collection inside the message block is mapped; other
                // members of the block are not carried into the DTO messages.
                messages.AddRange(ObjectMapper.Map<List<DtoMessage>>(torvirixMessages.serviceMessage));
            }
            return messages;
        }
        
        #endregion

        #region IHpiiService Members

        /// <summary>
        /// Older contract form of batch retrieve. It takes and returns schema objects with no DTO
        /// mapping and no request validation.
        /// </summary>
        public HpiiSchemas.HpiiBatchAsyncRetrieveResponse HpiiBatchRetrieve(HpiiSchemas.HpiiBatchAsyncRetrieveRequest hpiiBatchAsyncRetrieveRequest, UserDetails user)
        {
            try
            {
                // A null facility is passed on, unlike the V2 method, which maps one from the
                // request.
                return new HpiiSearch().HpiiBatchRetrieve(hpiiBatchAsyncRetrieveRequest, user, null);
            }
            catch (Exception ex)
            {
                // The error is only logged, without a fault identifier. The caller gets a normal
                // response whose HipsResponse is built from the exception, so it must inspect that
                // status to detect the failure.
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToRetrieveHpiiQueryBatch, ex, user, LogMessage.ProviderPortalExceptionOccurred);
                return new HpiiSchemas.HpiiBatchAsyncRetrieveResponse() { HipsResponse = new HipsResponse(ex) };
            }
        }

        /// <summary>
        /// Older contract form of batch submit. Its error handling matches the other IHpiiService
        /// methods: log the exception and return it inside the response.
        /// </summary>
        public HpiiSchemas.HpiiBatchAsyncSubmitResponse HpiiBatchSubmit(HpiiSchemas.HpiiBatchAsyncSubmitRequest hpiiBatchAsyncSubmitRequest, UserDetails user)
        {
            try
            {
                return new HpiiSearch().HpiiBatchSubmit(hpiiBatchAsyncSubmitRequest, user, null);
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToSubmitHpiiQueryBatch, ex, user, LogMessage.ProviderPortalSubmitBatchResult);
                return new HpiiSchemas.HpiiBatchAsyncSubmitResponse() { HipsResponse = new HipsResponse(ex) };
            }
        }

        /// <summary>
        /// Older contract form of the demographic search. It returns the schema HpiiQueryResponse
        /// from HpiiSearch unchanged when no exception occurs.
        /// </summary>
        public HpiiSchemas.HpiiQueryResponse HpiiDemographicSearch(HpiiSchemas.HpiiDemographicQuery hpiiDemographicQuery, UserDetails user)
        {
            try
            {
                return new HpiiSearch().HpiiDemographicSearch(hpiiDemographicQuery, user, null);
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToPerformHpiiDemographicSearch, ex, user, LogMessage.ProviderPortalDemographicSearch);
                return new HpiiSchemas.HpiiQueryResponse() { HipsResponse = new HipsResponse(ex) };
            }
        }

        /// <summary>
        /// Older contract form of the identifier search. It calls the same HpiiValidation method
        /// that the V2 HpiiIdentifierSearch uses.
        /// </summary>
        public HpiiSchemas.HpiiQueryResponse HpiiValidation(HpiiSchemas.HpiiIdentifierQuery hpiiIdentifierQuery, UserDetails user)
        {
            try
            {
                return new HpiiSearch().HpiiValidation(hpiiIdentifierQuery, user, null);
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToPerformHpiiValidation, ex, user, LogMessage.ProviderPortalIdentifierSearch);
                // The response type matches the demographic search, so callers of both older
                // searches can handle errors the same way.
                return new HpiiSchemas.HpiiQueryResponse() { HipsResponse = new HipsResponse(ex) };
            }
        }

        #endregion
    }
}
