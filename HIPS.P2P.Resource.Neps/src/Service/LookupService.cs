/*
 * Wraps the NEPS lookup SOAP client. Each public method maps the current user to NepsCredentials
 * and maps the domain input into a service request. It then sends the request through RetryHelper
 * with the inherited audit records and maps the reply back into an ActivityResult. A
 * FaultException carrying serviceMessages is turned into an ActivityResult by mapping its detail,
 * so service faults come back as results rather than exceptions; any other exception propagates to
 * the caller. All mapping goes through the shared ObjectMapper, so a registered profile must exist
 * for each source and destination pair used.
 */
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Resource.Neps.Contract;
using HIPS.P2P.Resource.Neps.Contract.Lookup;
using HIPS.P2P.Resource.Neps.Mapping;
using HIPS.P2P.Resource.Neps.Utility;

namespace HIPS.P2P.Resource.Neps.Service
{
    /// <summary>
    /// Performs calls to National Enablement Programme (NEPS) repository using the lookup service port type client.
    /// </summary>
    public class LookupService : ResourceAccessServiceBase<LookupServicePortTypeClient>, System.IDisposable
    {
        /// <summary>
        /// Builds the proxy from the endpoint configuration named "NepsLookupEndPoint". It then
        /// passes the organisation's NEPS certificate serial to SetClientCertificate before any
        /// operation can run on the proxy.
        /// </summary>
        public LookupService(UserBase userContext, AccessingOrganisation organisationContext) : base(userContext)
        {
            ClientProxy = new LookupServicePortTypeClient("NepsLookupEndPoint");
            SetClientCertificate(organisationContext.NepsClientCertSerial);
        }

        /// <summary>
        /// Performs the Refresh Provider Organisation from the NEPS Webservice
        /// </summary>
        public ActivityResult<ProviderOrganisation> RefreshProviderOrganisation(ProviderOrganisationIdentifier nhsdo)
        {
            try
            {
                // Credentials are rebuilt from UserContext on every call rather than cached.
                var nepsCredentials = ObjectMapper.Map<NepsCredentials>(UserContext);
                var request = ObjectMapper.Map<RefreshProviderOrganisationRequest>(nhsdo);
                // The credentials go by ref, so the service call may replace the captured local; a
                // retry then sends whatever value that call left in it.
                var response = RetryHelper.InvokeWithRetry(() => ClientProxy.RefreshProviderOrganisation(ref nepsCredentials, request), AuditRecords);
                return ObjectMapper.Map<ActivityResult<ProviderOrganisation>>(response);
            }
            catch (FaultException<serviceMessages> ex)
            {
                // Maps the fault's serviceMessages detail instead of a response, so the caller
                // receives the service's error messages inside an ActivityResult.
                return ObjectMapper.Map<ActivityResult<ProviderOrganisation>>(ex.Detail);
            }
        }
        /// <summary>
        /// Performs the ValidateHPIO Webservice
        /// </summary>
        public ActivityResult<ProviderOrganisationHpio> ValidateHpio(ProviderOrganisationHpio hpio, MappingContext context)
        {
            try
            {
                // The HPIO context is written to a static property of ValidateHpioProfile before
                // any mapping. It therefore stays set after this call returns and is shared by
                // every instance of this service.
                Mapping.Profiles.ValidateHpioProfile.Context = context;
                var nepsCredentials = ObjectMapper.Map<NepsCredentials>(UserContext);
                var request = ObjectMapper.Map<ValidateHPIORequest>(hpio);
                var response = RetryHelper.InvokeWithRetry(() => ClientProxy.ValidateHPIO(ref nepsCredentials, request), AuditRecords);
                // The same context also goes into the mapping items under "context" for the
                // response map; the fault branch below maps without it.
                return ObjectMapper.Map<ActivityResult<ProviderOrganisationHpio>>(response, context);
            }
            catch (FaultException<serviceMessages> ex)
            {
                return ObjectMapper.Map<ActivityResult<ProviderOrganisationHpio>>(ex.Detail);
            }
        }

        /// <summary>
        /// Asks NEPS to validate an interaction record; the boolean result and its status come from
        /// the response mapping.
        /// </summary>
        public ActivityResult<bool> ValidateInteraction (InteractionRecord interactionRecord)
        {
            try
            {
                var nepsCredentials = ObjectMapper.Map<NepsCredentials>(UserContext);
                var request = ObjectMapper.Map<ValidateInteractionRecordRequest>(interactionRecord);
                var response = RetryHelper.InvokeWithRetry(() => ClientProxy.ValidateInteractionRecord(ref nepsCredentials, request), AuditRecords);
                return ObjectMapper.Map<ActivityResult<bool>>(response);
            }
            catch (FaultException<serviceMessages> ex)
            {
                return ObjectMapper.Map<ActivityResult<bool>>(ex.Detail);
            }
        }


        /// <summary>
        /// Searches provider organisations; the criteria are mapped wholesale into
        /// FindProviderOrganisationsRequest.
        /// </summary>
        public ActivityResult<List<ProviderOrganisation>> FindProviderOrganisations(NepsOrganisationCriteria request)
        {
            try
            {
                var nepsCredentials = ObjectMapper.Map<NepsCredentials>(UserContext);
                var svcRequest= ObjectMapper.Map<FindProviderOrganisationsRequest>(request);
                var response = RetryHelper.InvokeWithRetry(() => ClientProxy.FindProviderOrganisations(ref nepsCredentials, svcRequest), AuditRecords);
                return ObjectMapper.Map<ActivityResult<List<ProviderOrganisation>>>(response);
            }
            catch (FaultException<serviceMessages> ex)
            {
                return ObjectMapper.Map<ActivityResult<List<ProviderOrganisation>>>(ex.Detail);
            }
        }

        /// <summary>
        /// Same flow as the organisation search, calling the FindProviderIndividual operation with
        /// the mapped individual criteria.
        /// </summary>
        public ActivityResult<List<ProviderIndividual>> FindProviderIndividuals(NepsIndividualCriteria request)
        {
            try
            {
                var nepsCredentials = ObjectMapper.Map<NepsCredentials>(UserContext);
                var svcRequest = ObjectMapper.Map<FindProviderIndividualRequest>(request);
                var response = RetryHelper.InvokeWithRetry(() => ClientProxy.FindProviderIndividual(ref nepsCredentials, svcRequest), AuditRecords);
                return ObjectMapper.Map<ActivityResult<List<ProviderIndividual>>>(response);
            }
            catch (FaultException<serviceMessages> ex)
            {
                return ObjectMapper.Map<ActivityResult<List<ProviderIndividual>>>(ex.Detail);
            }            
        }

        public ActivityResult<ProviderIndividual> GetProviderIndividual(ProviderIndividualIdentifier individualIdentifier)
        {
            try
            {
                var nepsCredentials = ObjectMapper.Map<NepsCredentials>(UserContext);
                // The request is built by hand and only its identifier is mapped, so any other
                // request fields keep their defaults.
                var svcRequest = new GetProviderIndividualRequest() { identifier = ObjectMapper.Map<identifier>(individualIdentifier) };
                var response = RetryHelper.InvokeWithRetry(() => ClientProxy.GetProviderIndividual(ref nepsCredentials, svcRequest), AuditRecords);
                return ObjectMapper.Map<ActivityResult<ProviderIndividual>>(response);
            }
            catch (FaultException<serviceMessages> ex)
            {
                return ObjectMapper.Map<ActivityResult<ProviderIndividual>>(ex.Detail);
            }
        }

        public ActivityResult<ProviderOrganisation> GetProviderOrganisation(ProviderOrganisationIdentifier organisationIdentifier)
        {
            {
                // Mirrors GetProviderIndividual for organisations; the extra brace pair only adds
                // a block scope.
                try
                {
                    var nepsCredentials = ObjectMapper.Map<NepsCredentials>(UserContext);
                    var svcRequest = new GetProviderOrganisationRequest() { identifier = ObjectMapper.Map<identifier>(organisationIdentifier) };
                    var response = RetryHelper.InvokeWithRetry(() => ClientProxy.GetProviderOrganisation(ref nepsCredentials, svcRequest), AuditRecords);
                    return ObjectMapper.Map<ActivityResult<ProviderOrganisation>>(response);
                }
                catch (FaultException<serviceMessages> ex)
                {
                    return ObjectMapper.Map<ActivityResult<ProviderOrganisation>>(ex.Detail);
                }
            }
        }

        public ActivityResult<List<InteractionRecord>> GetInteractionRecords(ProviderOrganisationIdentifier organisationIdentifier,
                                                                             List<PayloadScheme> payloadSchemes,
                                                                             List<ServiceInterface> serviceInterfaces)
        {
            try
            {
                var nepsCredentials = ObjectMapper.Map<NepsCredentials>(UserContext);
                // Each payload scheme and service interface is reduced to its QualifiedIdentifier.
                // A null list throws from Select before any service call, and that exception is
                // not caught here. Empty lists send empty arrays.
                var svcRequest = new GetInteractionRecordsforProviderOrganisationRequest()
                {
                    identifier = ObjectMapper.Map<identifier>(organisationIdentifier),
                    payloadScheme = payloadSchemes.Select(ps => ps.QualifiedIdentifier).ToArray(),
                    serviceInterface = serviceInterfaces.Select(si => si.QualifiedIdentifier).ToArray()
                };

                var response = RetryHelper.InvokeWithRetry(() => ClientProxy.GetInteractionRecordsforProviderOrganisation(ref nepsCredentials, svcRequest), AuditRecords);
                return ObjectMapper.Map<ActivityResult<List<InteractionRecord>>>(response);
            }
            catch (FaultException<serviceMessages> ex)
            {
                return ObjectMapper.Map<ActivityResult<List<InteractionRecord>>>(ex.Detail);
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Explicit interface implementation that forwards to the accessible Dispose() method.
        /// Explicit implementations cannot be called by simple name, so this does not call itself.
        /// </summary>
        void System.IDisposable.Dispose()
        {
            Dispose();
        }

        #endregion
    }


}
