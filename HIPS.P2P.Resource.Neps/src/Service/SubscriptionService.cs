/*
 * Wraps a client proxy for a remote subscription service and exposes area-of-interest and
 * subscription queries as ActivityResult values. The constructor creates the proxy, sets its
 * client certificate from the organisation and binds the instance to that organisation's one
 * subscription, whose system identifier goes into every request. Each operation builds a request,
 * maps UserContext into NepsCredentials, calls the proxy through RetryHelper with AuditRecords,
 * and maps the response into a domain result. Most operations turn a serviceMessages fault into a
 * result, but the two List methods let faults reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Resource.Neps.Contract;
using HIPS.P2P.Resource.Neps.Contract.Subscription;
using HIPS.P2P.Resource.Neps.Mapping;
using HIPS.P2P.Resource.Neps.Utility;

namespace HIPS.P2P.Resource.Neps.Service
{
    /// <summary>
    /// Holds a proxy bound to one organisation's certificate and subscription, so a new instance is
    /// needed for each organisation context.
    /// </summary>
    public class SubscriptionService : Common.Resource.ResourceAccessServiceBase<SubscriptionServicePortTypeClient>, IDisposable
    {
        public SubscriptionService(UserBase userContext, AccessingOrganisation organisationContext) : base(userContext)
        {
            ClientProxy = new SubscriptionServicePortTypeClient("NepsSubscriptionEndPoint");
            SetClientCertificate(organisationContext.NepsClientCertSerial);
            // Single() throws InvalidOperationException if the organisation has no subscriptions
            // or more than one, so construction fails rather than picking one.
            SubscriptionContext = organisationContext.Subscriptions.Single();
        }
        
        /// <summary>
        /// Set once in the constructor; its SubscriptionSystemIdentifier scopes every request this
        /// class sends.
        /// </summary>
        private Subscription SubscriptionContext { get; set; }
        public ActivityResult<NepsSubscriptionChangeSet> AddAreaOfInterest(AreaOfInterest item)
        {
            try
            {
                var request = ObjectMapper.Map<AddAreaOfInterestRequest>(item, SubscriptionContext);

                // Credentials are mapped again on each call and passed by ref; the lambda captures
                // this local, so any value the service writes back stays in it and is not used
                // afterwards.
                var userContext = ObjectMapper.Map<NepsCredentials>(UserContext);

                AddAreaOfInterestResponse response = RetryHelper.InvokeWithRetry(() => ClientProxy.addAreaOfInterest(ref userContext, request), AuditRecords);

                // Writes the identifier the service assigned back onto the caller's item, so a
                // successful add mutates the argument; on a fault the item keeps its old Code.
                item.Code = response.aoiIdentifier.Value;
                return ObjectMapper.Map<ActivityResult<NepsSubscriptionChangeSet>>(response);
            }
            catch (System.ServiceModel.FaultException<serviceMessages> e)
            {
                return ObjectMapper.Map<ActivityResult<NepsSubscriptionChangeSet>>(e.Detail);
            }
        }

        public ActivityResult<NepsSubscriptionChangeSet> DeleteAreaOfInterest(AreaOfInterest items)
        {
            try
            {
                var request = ObjectMapper.Map<DeleteAreaOfInterestRequest>(items, SubscriptionContext);

                var userContext = ObjectMapper.Map<NepsCredentials>(UserContext);

                var response = RetryHelper.InvokeWithRetry(() => ClientProxy.deleteAreaOfInterest(ref userContext, request), AuditRecords);

                return ObjectMapper.Map<ActivityResult<NepsSubscriptionChangeSet>>(response);
            }
            catch (System.ServiceModel.FaultException<serviceMessages> e)
            {
                return ObjectMapper.Map<ActivityResult<NepsSubscriptionChangeSet>>(e.Detail);
            }
        }

        public ActivityResult<NepsSubscriptionChangeSet> UpdateAreaOfInterest(AreaOfInterest item)
        {
            try
            {
                var request = ObjectMapper.Map<UpdateAreaOfInterestRequest>(item, SubscriptionContext);

                var userContext = ObjectMapper.Map<NepsCredentials>(UserContext);

                var response = RetryHelper.InvokeWithRetry(() => ClientProxy.updateAreaOfInterest(ref userContext, request), AuditRecords);

                return ObjectMapper.Map<ActivityResult<NepsSubscriptionChangeSet>>(response);
            }
            catch (System.ServiceModel.FaultException<serviceMessages> e)
            {
                return ObjectMapper.Map<ActivityResult<NepsSubscriptionChangeSet>>(e.Detail);
            }
        }

        public ActivityResult<List<ProviderIndividual>, List<ProviderOrganisation>> GetDetailsForIdentifiers(List<AreaOfInterestProviderIdentifier> items)
        {
            // Mapping runs outside the try, so an exception while building the request or
            // credentials is not converted into a result.
            var request = ObjectMapper.Map<GetDetailsForIdentifiersRequest>(items, SubscriptionContext);

            var userContext = ObjectMapper.Map<NepsCredentials>(UserContext);

            try
            {
                var response = RetryHelper.InvokeWithRetry(() => ClientProxy.getDetailsForIdentifiers(ref userContext, request), AuditRecords);

                return ObjectMapper.Map<ActivityResult<List<ProviderIndividual>, List<ProviderOrganisation>>>(response);
            }
            catch (System.ServiceModel.FaultException<serviceMessages> e)
            {
                return ObjectMapper.Map<ActivityResult<List<ProviderIndividual>,List<ProviderOrganisation>>>(e.Detail);
            }
            catch (System.ServiceModel.FaultException e)
            {
                return ObjectMapper.Map<ActivityResult<List<ProviderIndividual>, List<ProviderOrganisation>>>(e);
            }
        }

        public ActivityResult<NepsSubscriptionChangeSet> GetSubscriptionChanges(int startMember, int endMember, string sessionId, DateTime timestamp)
        {
            try
            {
                // The request is built by hand instead of through the mapper; the Specified flags
                // must be true or the serializer omits startMember and endMember, even when they
                // are zero.
                var request = new GetSubscriptionChangesRequest() { subscriptionSystemId = new subRefUri() { Value = SubscriptionContext.SubscriptionSystemIdentifier },
                        startMember = startMember,
                        startMemberSpecified = true,
                        endMember = endMember,
                        endMemberSpecified = true,
                        sessionId = sessionId,
                        timestamp = timestamp
                    };

                var userContext = ObjectMapper.Map<NepsCredentials>(UserContext);

                var response = RetryHelper.InvokeWithRetry(() => ClientProxy.getSubscriptionChanges(ref userContext, request), AuditRecords);

                var nepsSubscriptionChangeSet = ObjectMapper.Map<NepsSubscriptionChangeSet>(response);

                // Status is set to OK directly, since the mapper here only produces the change set
                // and not the wrapping result.
                return new ActivityResult<NepsSubscriptionChangeSet>
                {
                    Result = nepsSubscriptionChangeSet,
                    Status = ActivityStatus.OK
                };
            }
            catch (System.ServiceModel.FaultException<serviceMessages> e)
            {
                return ObjectMapper.Map<ActivityResult<NepsSubscriptionChangeSet>>(e.Detail);
            }
            catch (System.ServiceModel.FaultException e)
            {
                return ObjectMapper.Map<ActivityResult<NepsSubscriptionChangeSet>>(e);
            }
        }

        public ActivityResult<List<AreaOfInterest>> ListSubscriptionDefinitions()
        {
            var request = new ListSubscriptionDefinitionsRequest() { subscriptionSystemId = new subRefUri() { Value = SubscriptionContext.SubscriptionSystemIdentifier } };

            var userContext = ObjectMapper.Map<NepsCredentials>(UserContext);

            // No try block in this method, so any fault, including a serviceMessages fault, is
            // thrown to the caller instead of returned as a result.
            var response = RetryHelper.InvokeWithRetry(() => ClientProxy.listSubscriptionDefinitions(ref userContext, request), AuditRecords);
           
            var map = ObjectMapper.Map<List<AreaOfInterest>>(response);

            return new ActivityResult<List<AreaOfInterest>>
            {
                Result =map,
                Status = ActivityStatus.OK
            };
        }



        public ActivityResult<List<AreaOfInterestProviderIdentifier>> ListSubscriptionMembers()
        {
            var request = new ListSubscriptionMembersRequest() { subscriptionSystemId = new subRefUri() {Value = SubscriptionContext.SubscriptionSystemIdentifier } };

            var userContext = ObjectMapper.Map<NepsCredentials>(UserContext);

            // As in ListSubscriptionDefinitions, faults propagate, and the result is OK whenever
            // the call returns.
            var response = RetryHelper.InvokeWithRetry(() => ClientProxy.listSubscriptionMembers(ref userContext, request), AuditRecords);

            return new ActivityResult<List<AreaOfInterestProviderIdentifier>>
            {
                Result = ObjectMapper.Map<List<AreaOfInterestProviderIdentifier>>(response),
                Status = ActivityStatus.OK
            };
        }

        void IDisposable.Dispose()
        {
            // An explicitly implemented interface member can't be called by its simple name, so
            // this resolves to another accessible Dispose method, not back to itself.
            Dispose();
        }
    }
}
