// Stand-in for the NEPS national provider directory: the subscription service port type (SubscriptionServicePortType).
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using HIPS.P2P.Resource.Neps.Contract;
using HIPS.P2P.Resource.Neps.Contract.Subscription;
using Lookup = HIPS.P2P.Resource.Neps.Contract.Lookup;

namespace Neps
{
    /// <summary>
    /// Keeps each subscription's areas of interest, reports the members they add and remove, the
    /// member changes since a time (paged under a session id), and the details of members.
    /// Subscriptions start as the data file gives them; changes last while the stand-in runs.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class SubscriptionServicePort : SubscriptionServicePortType
    {
        private readonly ProviderDirectory directory;
        private readonly Dictionary<string, SubscriptionState> subscriptions;

        public SubscriptionServicePort(ProviderDirectory directory)
        {
            this.directory = directory;
            subscriptions = directory.Data.Subscriptions.ToDictionary(s => s.SystemId, s => new SubscriptionState(directory, s));
        }

        public addAreaOfInterestResponse1 addAreaOfInterest(addAreaOfInterestRequest1 request)
        {
            var credentials = Echo();
            var body = request.AddAreaOfInterestRequest;
            var state = Subscription(credentials, body == null ? null : body.subscriptionSystemId);
            lock (state)
            {
                var before = state.Members();
                var area = new AreaOfInterestEntry { Id = state.NewAreaId(), Name = body.aoiName, Geographicals = body.geographicals, Services = body.services, Members = body.identifiers };
                state.Areas.Add(area);
                var added = SubscriptionState.Except(state.Changed(), before);
                return new addAreaOfInterestResponse1
                {
                    nepsCredentials = credentials,
                    AddAreaOfInterestResponse = new AddAreaOfInterestResponse { aoiIdentifier = new aoiRefUri { Value = area.Id }, addedMembers = added }
                };
            }
        }

        public updateAreaOfInterestResponse1 updateAreaOfInterest(updateAreaOfInterestRequest1 request)
        {
            var credentials = Echo();
            var body = request.UpdateAreaOfInterestRequest;
            var state = Subscription(credentials, body == null ? null : body.subscriptionSystemId);
            lock (state)
            {
                var area = Area(state, body.aoiIdentifier);
                var before = state.Members();
                area.Name = body.aoiName;
                area.Geographicals = body.geographicals;
                area.Services = body.services;
                area.Members = body.identifiers;
                var after = state.Changed();
                return new updateAreaOfInterestResponse1
                {
                    nepsCredentials = credentials,
                    UpdateAreaOfInterestResponse = new UpdateAreaOfInterestResponse { addedMembers = SubscriptionState.Except(after, before), removedMembers = SubscriptionState.Except(before, after) }
                };
            }
        }

        public deleteAreaOfInterestResponse1 deleteAreaOfInterest(deleteAreaOfInterestRequest1 request)
        {
            var credentials = Echo();
            var body = request.DeleteAreaOfInterestRequest;
            var state = Subscription(credentials, body == null ? null : body.subscriptionSystemId);
            lock (state)
            {
                var area = Area(state, body.aoiIdentifier);
                var before = state.Members();
                state.Areas.Remove(area);
                var removed = SubscriptionState.Except(before, state.Changed());
                return new deleteAreaOfInterestResponse1
                {
                    nepsCredentials = credentials,
                    DeleteAreaOfInterestResponse = new DeleteAreaOfInterestResponse { identifiers = removed }
                };
            }
        }

        /// <summary>
        /// HIPS.P2P.Resource.Neps's response type for this operation carries no content, so only the subscription is checked.
        /// </summary>
        public listSubscriptionDefinitionsResponse1 listSubscriptionDefinitions(listSubscriptionDefinitionsRequest1 request)
        {
            var credentials = Echo();
            Subscription(credentials, request.ListSubscriptionDefinitionsRequest == null ? null : request.ListSubscriptionDefinitionsRequest.subscriptionSystemId);
            return new listSubscriptionDefinitionsResponse1 { nepsCredentials = credentials, ListSubscriptionDefinitionsResponse = new ListSubscriptionDefinitionsResponse() };
        }

        /// <summary>
        /// HIPS.P2P.Resource.Neps's response type for this operation carries no content, so only the subscription is checked.
        /// </summary>
        public listSubscriptionMembersResponse1 listSubscriptionMembers(listSubscriptionMembersRequest1 request)
        {
            var credentials = Echo();
            Subscription(credentials, request.ListSubscriptionMembersRequest == null ? null : request.ListSubscriptionMembersRequest.subscriptionSystemId);
            return new listSubscriptionMembersResponse1 { nepsCredentials = credentials, ListSubscriptionMembersResponse = new ListSubscriptionMembersResponse() };
        }

        /// <summary>
        /// Without a session id: members added to, removed from, or changed in the directory while
        /// in the subscription since the timestamp, kept under a new session id. With one: that
        /// session's change set. Either way the members from startMember up to (not including)
        /// endMember are returned, with the total number of changes.
        /// </summary>
        public getSubscriptionChangesResponse1 getSubscriptionChanges(getSubscriptionChangesRequest1 request)
        {
            var credentials = Echo();
            var body = request.GetSubscriptionChangesRequest;
            var state = Subscription(credentials, body == null ? null : body.subscriptionSystemId);
            List<KeyValuePair<string, MemberIdentifier>> changes;
            var sessionId = body.sessionId;
            lock (state)
            {
                if (!string.IsNullOrEmpty(sessionId))
                {
                    if (!state.Sessions.TryGetValue(sessionId, out changes))
                    {
                        throw NepsMessages.Fault("BUS00400", "No change session " + sessionId + " is open for this subscription.");
                    }
                }
                else
                {
                    var then = state.MembersAt(body.timestamp);
                    var now = state.Members();
                    var kept = now.Where(m => !SubscriptionState.Except(new[] { m }, then).Any());
                    changes = SubscriptionState.Except(now, then).Select(m => new KeyValuePair<string, MemberIdentifier>("added", m))
                        .Concat(kept.Where(m => Modified(m) > body.timestamp).Select(m => new KeyValuePair<string, MemberIdentifier>("changed", m)))
                        .Concat(SubscriptionState.Except(then, now).Select(m => new KeyValuePair<string, MemberIdentifier>("removed", m)))
                        .ToList();
                    sessionId = Guid.NewGuid().ToString();
                    state.Sessions[sessionId] = changes;
                }
            }
            var start = body.startMemberSpecified ? Math.Max(0, body.startMember) : 0;
            var end = body.endMemberSpecified ? Math.Min(body.endMember, changes.Count) : changes.Count;
            var page = changes.Skip(start).Take(Math.Max(0, end - start)).ToList();
            Func<string, MemberIdentifier[]> of = kind => page.Where(c => c.Key == kind).Select(c => c.Value).ToArray();
            return new getSubscriptionChangesResponse1
            {
                nepsCredentials = credentials,
                GetSubscriptionChangesResponse = new GetSubscriptionChangesResponse
                {
                    changeMetadata = new changeMetadata { sessionId = sessionId, startMember = start, endMember = Math.Max(start, end), totalMemberChanges = changes.Count, timestamp = DateTime.Now },
                    addedMembers = of("added"),
                    changedMembers = of("changed"),
                    removedMembers = of("removed")
                }
            };
        }

        /// <summary>
        /// The directory records of the members named; members the directory does not hold are
        /// reported in a Warning message.
        /// </summary>
        public getDetailsForIdentifiersResponse1 getDetailsForIdentifiers(getDetailsForIdentifiersRequest1 request)
        {
            var credentials = Echo();
            var body = request.GetDetailsForIdentifiersRequest;
            Subscription(credentials, body == null ? null : body.subscriptionSystemId);
            var members = body.identifiers ?? new MemberIdentifier[0];
            var organisations = members.Select(m => directory.FindOrganisation(m.partyUri)).Where(o => o != null).Select(o => Organisation(o.Record)).ToArray();
            var individuals = members.Select(m => directory.FindIndividual(m.partyUri)).Where(i => i != null).Select(i => Individual(i.Record)).ToArray();
            var missing = members.Where(m => directory.FindOrganisation(m.partyUri) == null && directory.FindIndividual(m.partyUri) == null).Select(m => m.partyUri).ToArray();
            return new getDetailsForIdentifiersResponse1
            {
                nepsCredentials = credentials,
                GetDetailsForIdentifiersResponse = new GetDetailsForIdentifiersResponse
                {
                    providerOrganisation = organisations,
                    providerIndividual = individuals,
                    serviceMessages = missing.Length == 0 ? null
                        : NepsMessages.Messages(SeverityType.Warning, "BUS00400", "The directory holds no provider with " + string.Join(", ", missing) + ".")
                }
            };
        }

        private static NepsCredentials Echo()
        {
            var credentials = NepsMessages.Credentials();
            return new NepsCredentials { UserId = credentials[0], HPIO = credentials[1] };
        }

        /// <summary>
        /// The subscription named; it must belong to the caller's HPI-O when the data file says whose it is.
        /// </summary>
        private SubscriptionState Subscription(NepsCredentials credentials, subRefUri systemId)
        {
            SubscriptionState state;
            if (systemId == null || systemId.Value == null || !subscriptions.TryGetValue(systemId.Value, out state))
            {
                throw NepsMessages.Fault("BUS00400", "No subscription " + (systemId == null ? "(none given)" : systemId.Value) + ".");
            }
            var hpio = (credentials.HPIO ?? string.Empty).Replace(ProviderDirectory.HpioQualifier, string.Empty);
            if (!string.IsNullOrEmpty(state.Entry.Hpio) && hpio != state.Entry.Hpio)
            {
                throw NepsMessages.Fault("SEC00200", "Subscription " + systemId.Value + " does not belong to HPI-O " + hpio + ".");
            }
            return state;
        }

        private static AreaOfInterestEntry Area(SubscriptionState state, aoiRefUri id)
        {
            var area = id == null ? null : state.Areas.FirstOrDefault(a => a.Id == id.Value);
            if (area == null)
            {
                throw NepsMessages.Fault("BUS00400", "No area of interest " + (id == null ? "(none given)" : id.Value) + " in subscription " + state.Entry.SystemId + ".");
            }
            return area;
        }

        private DateTime Modified(MemberIdentifier member)
        {
            var organisation = directory.FindOrganisation(member.partyUri);
            var individual = directory.FindIndividual(member.partyUri);
            return organisation != null ? organisation.Modified : individual != null ? individual.Modified : DateTime.MinValue;
        }

        private static providerOrganisation Organisation(Lookup.providerOrganisation record)
        {
            return ContractCopy.To<providerOrganisation>(record);
        }

        /// <summary>
        /// Copies the record; its service links take the subscription form, the service and its
        /// organisation (identifiers, names, addresses) apart.
        /// </summary>
        private static providerIndividual Individual(Lookup.providerIndividual record)
        {
            var individual = ContractCopy.To<providerIndividual>(record);
            individual.orgServiceInfos = (record.orgServiceInfos ?? new Lookup.organisationServiceIndividual[0]).Select(s => new orgServiceInfo
            {
                orgServices = new[] { ContractCopy.To<organisationService>(s) },
                linkedProviderOrganisationIndividual = new linkedProviderOrganisationIndividual
                {
                    identifiers = ContractCopy.To<identifier[]>(s.identifiers),
                    organisationName = ContractCopy.To<KnownAsName[]>(s.organisationName),
                    addresses = ContractCopy.To<AddressExtended[]>(s.address)
                }
            }).ToArray();
            return individual;
        }
    }
}
