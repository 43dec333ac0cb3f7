/*
 * Synchronises each accessing organisation's provider directory subscription into local provider
 * records. SynchroniseAllSubscriptions switches to each organisation, and when the subscription is
 * due it calls RetrieveSubscriptionChanges, which pages through the remote change feed and stores
 * every page as PendingChange rows through ProcessNepsChangeSet. ProcessPendingChanges then
 * applies those rows in id order through ProcessRemovedMember or ApplyMemberChange.
 * ApplyMemberChange fetches the full individual or organisation and merges it into local records,
 * with its HPI-I/HPI-O, links and locations. Resolve helpers turn nested reference objects into
 * local reference ids, refreshing reference sets on a miss. OrganisationContext must be the
 * subscription's owner before retrieval, which SwitchHpio arranges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Extensions;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Repository;
using HIPS.P2P.Resource.Neps.Service;
using HIPS.P2P.Common.Exception;
using ReferenceSet = HIPS.P2P.Common.ReferenceSet;
using ChangeType = HIPS.P2P.Common.ChangeType;

namespace HIPS.P2P.Business.Service
{
    /// <summary>
    /// Runs all synchronisation work under the user context given to the constructor. Repositories
    /// and remote services are created per call and disposed straight away, so the only state
    /// carried between steps is the entity objects passed along and OrganisationContext.
    /// </summary>
    public class NhsdSynchronisationService : BusinessServiceBase
    {
        /// <summary>
        /// Only hands the user context to the base class; this class keeps no fields of its own.
        /// </summary>
        public NhsdSynchronisationService(UserBase userContext)
            : base(userContext)
        {
        }

        /// <summary>
        /// Entry point for a scheduled run across every organisation. It retrieves remote changes
        /// only when a subscription is due, but it applies pending changes on every pass. Changes
        /// left over from an earlier failed apply therefore get retried even when no new retrieval
        /// happens.
        /// </summary>
        public void SynchroniseAllSubscriptions()
        {
            // The repository is disposed as soon as List returns. The two include paths load
            // Subscriptions and their PendingChanges together with each organisation, because
            // ProcessPendingChanges later reads subscription.PendingChanges from these objects.
            List<AccessingOrganisation> organisations;
            // The Count != 0 filter ensures the FirstOrDefault below always finds a subscription
            // for every organisation in the list.
            using (var repo = new AccessingOrganisationRepository(UserContext, true))
                organisations = repo.List(o => o.Subscriptions.Count != 0, new[]
                {
                    (System.Linq.Expressions.Expression<Func<AccessingOrganisation, object>>) (o => o.Subscriptions),
                    (System.Linq.Expressions.Expression<Func<AccessingOrganisation, object>>) (o => o.Subscriptions.Select(s => s.PendingChanges)),
                });

            foreach (AccessingOrganisation organisation in organisations)
            {
                // Must come before RetrieveSubscriptionChanges, which throws ArgumentException
                // unless the subscription belongs to OrganisationContext. The organisation-scoped
                // repositories used later also take OrganisationContext.
                SwitchHpio(organisation.HpiO);
                // Only the first subscription of each organisation is synchronised here.
                Subscription subscription = organisation.Subscriptions.FirstOrDefault();

                // The due time is the last completion plus the configured days, hours and minutes.
                // For example, a completion at 10:00 on the 1st with 1 day, 2 hours and 30 minutes
                // gives a due time of 12:30 on the 2nd.
                DateTime nextUpdate = subscription.LastSynchronisationCompleted
                    .AddDays(subscription.UpdateFrequencyInDays)
                    .AddHours(subscription.UpdateFrequencyInHours)
                    .AddMinutes(subscription.UpdateFrequencyInMinutes);

                // The check is a strict comparison against local time, which matches the
                // DateTime.Now value written as LastSynchronisationCompleted after a retrieval.
                if (DateTime.Now > nextUpdate)
                    RetrieveSubscriptionChanges(subscription);

                // Runs whether or not a retrieval happened above. It uses the same in-memory
                // subscription, which ProcessNepsChangeSet has just extended with any newly
                // fetched changes.
                ProcessPendingChanges(subscription);
            }
        }

        /// <summary>
        /// Fetches all remote changes since a timestamp, one batch at a time. A null subscription
        /// means the current organisation's first subscription, and a null timestamp means the
        /// subscription's last completed synchronisation. Each page is stored as pending changes
        /// before the next page is requested. The completion time is updated only after every page
        /// has been fetched.
        /// </summary>
        public void RetrieveSubscriptionChanges(Subscription subscription, DateTime? timestamp = null)
        {
            // A null subscription falls back to OrganisationContext. If that has no subscription
            // either, ItemNotFoundException is thrown before any remote call.
            if (subscription == null)
            {
                subscription = OrganisationContext.Subscriptions.FirstOrDefault();
                if (subscription == null)
                    throw new ItemNotFoundException("The accessing organisation does not have a subscription.");
            }

            // Rejects a subscription owned by another organisation, including one passed
            // explicitly by a caller.
            if (subscription.AccessingOrganisationId != OrganisationContext.AccessingOrganisationId)
                throw new ArgumentException("The provided subscription must belong to the current accessing organisation.");

            var settingService = new SettingService(UserContext);
            // The setting decides both the first request window and how far each later window
            // moves.
            var batchSize = settingService.GetSubscriptionChangesBatchSize();

            using (var service = new SubscriptionService(UserContext, OrganisationContext))
            {
                // The default comes from the subscription object as loaded. It is not re-read from
                // the database.
                if (!timestamp.HasValue) timestamp = subscription.LastSynchronisationCompleted;

                // The request window runs from startIndex to endIndex. sessionId is null on the
                // first call, and after that it is the one returned by the previous page.
                int startIndex = 0;
                int endIndex = batchSize;
                bool done = false;
                string sessionId = null;

                while (!done)
                {
                    // Left null so that the finally block can still audit when
                    // GetSubscriptionChanges throws.
                    ActivityResult<NepsSubscriptionChangeSet> changeSetActivityResult = null;
                    try
                    {
                        changeSetActivityResult = service.GetSubscriptionChanges(startIndex, endIndex, sessionId, timestamp.Value);
                    }
                    finally
                    {
                        // The audit runs on success and on failure. An exception from the call
                        // still propagates after auditing, which leaves
                        // LastSynchronisationCompleted unchanged.
                        var auditService = new ResourceAuditService(UserContext);
                        auditService.AuditSubscriptionOperation(subscription, service);
                    }
                    // A non-OK page aborts the loop. Pages already processed stay stored as
                    // pending changes, and because the timestamp is not advanced, the next run
                    // asks again from the same point. ProcessPendingChanges drops earlier rows
                    // that share a Value, which absorbs any repeats.
                    if (changeSetActivityResult.Status != ActivityStatus.OK)
                        throw new NepsServiceException(changeSetActivityResult.Messages);

                    // Each page is persisted before the next request, so a later failure does not
                    // lose earlier pages.
                    ProcessNepsChangeSet(subscription, changeSetActivityResult.Result);

                    // The loop stops once the reported total fits inside the current window. With
                    // a batch size of 100 and 250 members, the windows are 0–100, 100–200 and
                    // 200–300, and it stops after the third because 250 <= 300. A total of 0 stops
                    // after the first call.
                    if (changeSetActivityResult.Result.TotalMembers <= endIndex)
                    {
                        done = true;
                    }
                    else
                    {
                        // Later pages reuse the session id returned by the previous page and move
                        // both bounds forward by one batch.
                        sessionId = changeSetActivityResult.Result.SessionId;
                        startIndex = endIndex;
                        endIndex += batchSize;
                    }
                }

                // The subscription is read again by NepsSubscriptionId so that the update goes
                // through a fresh database copy.
                using (var repo = new SubscriptionRepository(UserContext, true))
                {
                    var dbSub = repo.Get(a => a.NepsSubscriptionId == subscription.NepsSubscriptionId);
                    // Both the stored row and the caller's in-memory subscription get the same
                    // completion time. That time is taken after the last page, not when retrieval
                    // started.
                    subscription.LastSynchronisationCompleted = dbSub.LastSynchronisationCompleted = DateTime.Now;
                    repo.Modify(dbSub);
                }
            }
        }

        /// <summary>
        /// Turns one page of remote results into PendingChange rows. Added members become Add,
        /// changed members become Modify and removed members become Deactivate, and each row copies
        /// the identifier type and Value. A null list is skipped, so a page that has only removals
        /// is fine.
        /// </summary>
        internal void ProcessNepsChangeSet(Subscription subscription, NepsSubscriptionChangeSet changeSet)
        {
            using (var repo = new PendingChangeRepository(UserContext))
            {
                if (changeSet.AddedMembers != null)
                    foreach (var member in changeSet.AddedMembers)
                    {
                        var pendingChange = new PendingChange
                        {
                            ChangeTypeId = (int)ChangeType.Add,
                            NepsSubscriptionId = subscription.NepsSubscriptionId,
                            ProviderIdentifierTypeId = member.ProviderIdentifierTypeId,
                            Value = member.Value
                        };
                        // The row also goes into the in-memory subscription because
                        // ProcessPendingChanges reads subscription.PendingChanges rather than
                        // querying the database.
                        subscription.PendingChanges.Add(pendingChange);
                        repo.Add(pendingChange);
                    }
                if (changeSet.ChangedMembers != null)
                    foreach (var member in changeSet.ChangedMembers)
                    {
                        var pendingChange = new PendingChange
                        {
                            ChangeTypeId = (int)ChangeType.Modify,
                            NepsSubscriptionId = subscription.NepsSubscriptionId,
                            ProviderIdentifierTypeId = member.ProviderIdentifierTypeId,
                            Value = member.Value
                        };
                        subscription.PendingChanges.Add(pendingChange);
                        repo.Add(pendingChange);
                    }
                if (changeSet.RemovedMembers != null)
                    foreach (var member in changeSet.RemovedMembers)
                    {
                        var pendingChange = new PendingChange
                        {
                            ChangeTypeId = (int)ChangeType.Deactivate,
                            NepsSubscriptionId = subscription.NepsSubscriptionId,
                            ProviderIdentifierTypeId = member.ProviderIdentifierTypeId,
                            Value = member.Value
                        };
                        subscription.PendingChanges.Add(pendingChange);
                        repo.Add(pendingChange);
                    }
                // Save is called once per page, after all three lists have been added.
                repo.Save();
            }
        }

        /// <summary>
        /// Applies stored changes oldest first by PendingChangeId. When several rows share a Value,
        /// only the last one is applied and the earlier ones are simply removed. For example, rows
        /// 1 Add X, 2 Deactivate X and 3 Modify Y remove row 1, then apply Deactivate X and Modify
        /// Y.
        /// </summary>
        internal void ProcessPendingChanges(Subscription subscription)
        {
            // The ordering matters because the duplicate check below treats later ids as newer.
            var pendingChanges = subscription.PendingChanges.OrderBy(a => a.PendingChangeId).ToList();

            using (var repo = new PendingChangeRepository(UserContext, true))
            {
                for (int i = 0; i < pendingChanges.Count; i++)
                {
                    var change = pendingChanges[i];
                    // Duplicates are matched on Value alone; the change type and identifier type
                    // are ignored. Each row scans every row after it.
                    if (pendingChanges.Skip(i + 1).Any(a => a.Value == change.Value))
                        repo.Remove(change);
                    else
                        try
                        {
                            // A change type other than Deactivate, Add or Modify matches no case,
                            // but the row is still removed below.
                            switch ((ChangeType)change.ChangeTypeId)
                            {
                                case ChangeType.Deactivate:
                                    ProcessRemovedMember(subscription, change);
                                    break;
                                case ChangeType.Add:
                                case ChangeType.Modify:
                                    ApplyMemberChange(subscription, change);
                                    break;
                            }
                            // A row is removed only after its handler returns without throwing.
                            repo.Remove(change);
                        }
                        catch (Exception ex)
                        {
                            // The exception is logged and swallowed, so one failing member does
                            // not stop the rest. The failed row stays stored and is retried on a
                            // later pass.
                            Log.Error(ex);
                        }
                }
            }
        }

        /// <summary>
        /// Reads the property named by a lambda such as r =&gt; r.Sex through reflection. The
        /// lambda body must be a direct property access; any other shape makes the casts throw
        /// InvalidCastException.
        /// </summary>
        static TProperty Get<T, TProperty>(T instance, System.Linq.Expressions.Expression<Func<T, TProperty>> expression)
        {
            return (TProperty)((System.Reflection.PropertyInfo)((System.Linq.Expressions.MemberExpression)expression.Body).Member).GetValue(instance);
        }
        /// <summary>
        /// Writes through the same kind of property lambda as Get. The Resolve helpers use it to
        /// set reference ids and to clear reference objects.
        /// </summary>
        static void Set<T, TProperty>(T instance, System.Linq.Expressions.Expression<Func<T, TProperty>> expression, TProperty newValue)
        {
            ((System.Reflection.PropertyInfo)((System.Linq.Expressions.MemberExpression)expression.Body).Member).SetValue(instance, newValue);
        }

        /// <summary>
        /// Handles a removal by looking the Value up both as an NHSDI individual and as an NHSDO
        /// organisation, since the pending change's identifier type is not consulted. For each
        /// match it drops this subscription's membership. When no memberships remain, it marks the
        /// record as out of subscription and queues a Deactivate change, keeping the record itself.
        /// </summary>
        private void ProcessRemovedMember(Subscription subscription, PendingChange removedMember)
        {
            using (var repo = new ProviderIndividualRepository(UserContext, OrganisationContext, true))
            {
                var member = repo.GetForSynchronisation(removedMember.Value, (int)NationalProviderIdentifierType.NHSDI);
                if (member != null)
                {
                    var subscriptionMembership = member.SubscriptionMemberIndividuals
                        .SingleOrDefault(a => a.NepsSubscriptionId == subscription.NepsSubscriptionId);

                    if (subscriptionMembership != null)
                        member.SubscriptionMemberIndividuals.Remove(subscriptionMembership);

                    // A count below one covers the case where the membership was just removed and
                    // the case where the record had none to begin with.
                    if (member.SubscriptionMemberIndividuals.Count < 1)
                    {
                        member.IsInSubscription = false;
                        // Use the delete indicator at the provider level, if the member is no longer in any subscription
                        // (We don't want to delete HPI-I as we could have it subscribed to via another subscription or it
                        //  might be in the HPI.)
                        member.Changes.Add(new Change { ChangeTypeId = (int)ChangeType.Deactivate });
                    }
                    // Modify runs for every record found, even when it had no membership for this
                    // subscription.
                    repo.Modify(member);
                }
            }
            using (var repo = new ProviderOrganisationRepository(UserContext, OrganisationContext, true))
            {
                var member = repo.GetForSynchronisation(removedMember.Value, (int)NationalProviderIdentifierType.NHSDO);
                if (member != null)
                {
                    var subscriptionMembership = member.SubscriptionMemberOrganisations
                        .SingleOrDefault(a => a.NepsSubscriptionId == subscription.NepsSubscriptionId);

                    if (subscriptionMembership != null)
                        member.SubscriptionMemberOrganisations.Remove(subscriptionMembership);

                    if (member.SubscriptionMemberOrganisations.Count < 1)
                    {
                        member.IsInSubscription = false;
                        // Use the delete indicator at the provider level, if the member is no longer in any subscription
                        // (We don't want to delete HPI-O as we could have it subscribed to via another subscription or it
                        //  might be in the HPI.)
                        member.Changes.Add(new Change { ChangeTypeId = (int)ChangeType.Deactivate });
                    }
                    repo.Modify(member);
                }
            }
        }

        /// <summary>
        /// Applies an Add or Modify pending change by fetching the member's full record from the
        /// directory and merging it into the local one, or inserting it when there is no local
        /// record. NHSDI values are handled as individuals and NHSDO values as organisations; any
        /// other identifier type does nothing. Lookup failures throw, and ProcessPendingChanges
        /// then logs them and keeps the change.
        /// </summary>
        private void ApplyMemberChange(Subscription subscription, PendingChange change)
        {
            if (change.ProviderIdentifierTypeId == (int)NationalProviderIdentifierType.NHSDI)
            {
                // The lookup identifier carries the full ProviderIdentifierType entity, loaded
                // together with its IdentifierType.
                var identifier = new ProviderIndividualIdentifier
                {
                    Value = change.Value,
                    ProviderIdentifierType = GetProviderIdentifierType(change.ProviderIdentifierTypeId)
                };
                var nhsdIndividual = GetIndividual(identifier);
                var hpii = nhsdIndividual.IdentifierOfType(NationalProviderIdentifierType.NHSDI);    // Always should be present

                // If the fetched individual has no NHSDI identifier, nothing is stored.
                if (hpii != null)
                {
                    using (var repo = new ProviderIndividualRepository(UserContext, OrganisationContext, true))
                    {
                        var existingIndividual = repo.GetForSynchronisation(hpii.Value, (int)NationalProviderIdentifierType.NHSDI);
                        // For an existing record, scalar fields, names, contacts and occupations
                        // are overwritten with the directory's values. Identifiers keep the local
                        // ones (WhereLocal) combined with the directory's.
                        if (existingIndividual != null)
                        {
                            existingIndividual.IsInSubscription = true;

                            existingIndividual.DateOfBirth = nhsdIndividual.DateOfBirth;
                            existingIndividual.FamilyName = nhsdIndividual.FamilyName;
                            existingIndividual.GivenName = nhsdIndividual.GivenName;
                            existingIndividual.MiddleName = nhsdIndividual.MiddleName;
                            existingIndividual.Title = nhsdIndividual.Title;
                            existingIndividual.ProviderIndividualNames = nhsdIndividual.ProviderIndividualNames;
                            existingIndividual.ProviderIndividualContacts = nhsdIndividual.ProviderIndividualContacts;
                            existingIndividual.ProviderOccupations = nhsdIndividual.ProviderOccupations;
                            existingIndividual.ProviderIndividualIdentifiers =
                                existingIndividual.ProviderIndividualIdentifiers.WhereLocal().Union(nhsdIndividual.ProviderIndividualIdentifiers).ToList();
                            existingIndividual.Sex = nhsdIndividual.Sex;
                            existingIndividual.ProviderStatusId = nhsdIndividual.ProviderStatusId;

                            // The Resolve calls replace each nested reference object with its
                            // local reference id and clear the object. For identifiers they only
                            // clear the identifier type object, leaving its id.
                            ResolveIndividualIdentifiers(existingIndividual.ProviderIndividualIdentifiers);
                            ResolveIndividualAliases(existingIndividual.ProviderIndividualNames);
                            ResolveIndividualContacts(existingIndividual.ProviderIndividualContacts);
                            ResolveOccupations(existingIndividual.ProviderOccupations);

                            // These run after the field copy so that the existing HPI-I and links
                            // can be compared against the directory's versions.
                            HandleIndividualHpiis(existingIndividual, nhsdIndividual);
                            HandleLinks(existingIndividual, nhsdIndividual);

                            // Sex is optional: an unknown gender is logged and its id is set to
                            // null rather than failing the change.
                            ResolveOptionalReferenceData(existingIndividual, r => r.Sex, r => r.SexReferenceItemId, ReferenceSet.Gender);
                            // The membership is added only if this subscription is not already
                            // linked. A Modify change is queued every time, even when nothing
                            // differs.
                            var membership = existingIndividual.SubscriptionMemberIndividuals
                                .SingleOrDefault(a => a.NepsSubscriptionId == subscription.NepsSubscriptionId);
                            if (membership == null)
                                existingIndividual.SubscriptionMemberIndividuals.Add(new SubscriptionMemberIndividual
                                    { NepsSubscriptionId = subscription.NepsSubscriptionId });

                            existingIndividual.Changes.Add(new Change { ChangeTypeId = (int)ChangeType.Modify });
                            repo.Modify(existingIndividual);
                        }
                        else
                        {
                            // With no local record, the directory object itself is prepared with
                            // the same resolve steps and inserted. Passing null to the Handle
                            // methods treats every HPI-I and link as new.
                            nhsdIndividual.IsInSubscription = true;
                            
                            ResolveIndividualIdentifiers(nhsdIndividual.ProviderIndividualIdentifiers);
                            ResolveIndividualAliases(nhsdIndividual.ProviderIndividualNames);
                            ResolveIndividualContacts(nhsdIndividual.ProviderIndividualContacts);
                            ResolveOccupations(nhsdIndividual.ProviderOccupations);

                            HandleIndividualHpiis(null, nhsdIndividual);
                            HandleLinks(null, nhsdIndividual);

                            ResolveOptionalReferenceData(nhsdIndividual, r => r.Sex, r => r.SexReferenceItemId, ReferenceSet.Gender);
                            // A new record always starts with this subscription's membership and
                            // an Add change.
                            nhsdIndividual.SubscriptionMemberIndividuals.Add(new SubscriptionMemberIndividual { NepsSubscriptionId = subscription.NepsSubscriptionId });
                            nhsdIndividual.Changes.Add(new Change { ChangeTypeId = (int)ChangeType.Add });
                            repo.Add(nhsdIndividual);
                        }
                    }
                }
            }

            // This is a separate if rather than an else, but an identifier type id cannot match
            // both values, so at most one branch runs.
            if (change.ProviderIdentifierTypeId == (int)NationalProviderIdentifierType.NHSDO)
            {
                var identifier = new ProviderOrganisationIdentifier
                {
                    Value = change.Value,
                    ProviderIdentifierType = GetProviderIdentifierType(change.ProviderIdentifierTypeId),
                    ProviderIdentifierTypeId = (int) NationalProviderIdentifierType.NHSDO
                };
                var nhsdOrganisation = GetOrganisation(identifier);
                // hpio.Value is read without a null check. If the identifier were absent, the
                // resulting exception would reach ProcessPendingChanges, which logs it and keeps
                // the change.
                var hpio = nhsdOrganisation.IdentifierOfType(NationalProviderIdentifierType.NHSDO);   // Always should be present

                using (var orgRepo = new ProviderOrganisationRepository(UserContext, OrganisationContext, true))
                {
                    var existingOrganisation = orgRepo.GetForSynchronisation(hpio.Value, (int)NationalProviderIdentifierType.NHSDO);
                    if (existingOrganisation != null)
                    {
                        existingOrganisation.IsInSubscription = true;

                        existingOrganisation.LegalName = nhsdOrganisation.LegalName;
                        existingOrganisation.OrganisationDescription = nhsdOrganisation.OrganisationDescription;
                        existingOrganisation.ProviderStatusId = nhsdOrganisation.ProviderStatusId;
                        existingOrganisation.ProviderOrganisationNames = nhsdOrganisation.ProviderOrganisationNames;
                        existingOrganisation.ProviderOrganisationIdentifiers =
                            existingOrganisation.ProviderOrganisationIdentifiers.WhereLocal().Union(nhsdOrganisation.ProviderOrganisationIdentifiers).ToList();
                        existingOrganisation.DocumentChannels = nhsdOrganisation.DocumentChannels;

                        // The existing organisation's names and channels were just assigned these
                        // same collections, and the merged identifier list contains the
                        // directory's identifier objects. Resolving the directory side therefore
                        // prepares what the existing record now holds.
                        ResolveOrganisationNames(nhsdOrganisation.ProviderOrganisationNames);
                        ResolveOrganisationIdentifiers(nhsdOrganisation.ProviderOrganisationIdentifiers);
                        ResolveDocumentChannels(nhsdOrganisation.DocumentChannels);

                        // The directory's locations and HPI-O are compared against the stored ones
                        // before the membership and the Modify change are recorded.
                        HandleLocations(existingOrganisation, nhsdOrganisation);
                        HandleOrganisationHpios(existingOrganisation, nhsdOrganisation);

                        var membership = existingOrganisation.SubscriptionMemberOrganisations.SingleOrDefault(a => a.NepsSubscriptionId == subscription.NepsSubscriptionId);
                        if (membership == null)
                            existingOrganisation.SubscriptionMemberOrganisations.Add(new SubscriptionMemberOrganisation { NepsSubscriptionId = subscription.NepsSubscriptionId });
                        existingOrganisation.Changes.Add(new Change{ ChangeTypeId = (int)ChangeType.Modify });
                        orgRepo.Modify(existingOrganisation);
                    }
                    else
                    {
                        nhsdOrganisation.IsInSubscription = true;

                        ResolveOrganisationNames(nhsdOrganisation.ProviderOrganisationNames);
                        ResolveOrganisationIdentifiers(nhsdOrganisation.ProviderOrganisationIdentifiers);
                        ResolveDocumentChannels(nhsdOrganisation.DocumentChannels);

                        HandleLocations(null, nhsdOrganisation);
                        HandleOrganisationHpios(null, nhsdOrganisation);

                        nhsdOrganisation.SubscriptionMemberOrganisations.Add(new SubscriptionMemberOrganisation { NepsSubscriptionId = subscription.NepsSubscriptionId });
                        nhsdOrganisation.Changes.Add(new Change { ChangeTypeId = (int)ChangeType.Add });
                        orgRepo.Add(nhsdOrganisation);
                    }
                    // retrieve interaction records
                    var irs = new InteractionRecordService(UserContext);
                    // Runs after either branch, while orgRepo is still open, and uses the lookup
                    // identifier built above. If it throws, the change stays pending and the whole
                    // merge is repeated on a later pass.
                    irs.RetrieveInteractionRecordsForDocumentChannelPreferences(identifier);
                }
            }
        }

        /// <summary>
        /// Brings an individual's provider links in line with the directory by comparing the NHSDS
        /// identifier values of the linked locations. For example, with stored links at A and B and
        /// directory links at A and C, B is end-dated, C is added and A is refreshed. A null
        /// existingIndividual means a new record, so every directory link counts as added.
        /// </summary>
        private void HandleLinks(ProviderIndividual existingIndividual, ProviderIndividual nhsdIndividual)
        {
            // Get list of URIs for provided locations
            var existingLocationUris = existingIndividual == null
                ? new List<string>()
                : existingIndividual.ProviderLinks.SelectMany(link => link.ProviderLocation.ProviderLocationIdentifiers, (link, pli) => new { link, pli })
                    .Where(a => a.pli.ProviderIdentifierTypeId == (int)NationalProviderIdentifierType.NHSDS)
                    .Select(a => a.pli.Value);

            // Get Uris of locations currently being returned in provider directory
            var correctLocationUris = nhsdIndividual.ProviderLinks.Select(link => link.ProviderLocation.IdentifierOfType(NationalProviderIdentifierType.NHSDS).Value);

            // Get removed locations from provider directory
            var removedLinks = existingIndividual == null
                ? new List<ProviderLink>()
                : existingIndividual.ProviderLinks.SelectMany(link => link.ProviderLocation.ProviderLocationIdentifiers, (link, pli) => new {link, pli})
                    .Where(a => a.pli.ProviderIdentifierTypeId == (int)NationalProviderIdentifierType.NHSDS)
                    .Where(a => !correctLocationUris.Contains(a.pli.Value))
                    .Select(a => a.link)
                    .ToList();
            // Only links that are still open get an end time and a Deactivate change. A link that
            // was already ended keeps its original end time.
            foreach (var link in removedLinks)
            {
                if (link.LinkActiveEnd == null)
                {
                    link.LinkActiveEnd = DateTime.Now;
                    link.Changes.Add(new Change {ProviderLinkId = link.ProviderLinkId, ChangeTypeId = (int) ChangeType.Deactivate});
                }
            }
            
            // Add new links
            var addedLinks = nhsdIndividual.ProviderLinks.Select(
                link => new
                {
                    link,
                    pli = link.ProviderLocation.IdentifierOfType(NationalProviderIdentifierType.NHSDS)
                })
                .Where(a => !existingLocationUris.Contains(a.pli.Value))
                .Select(a => a.link)
                .ToArray();
            // addedLinks was turned into an array before any link is appended to
            // existingIndividual.ProviderLinks, so the lazy existingLocationUris query only saw
            // the original links.
            foreach (var link in addedLinks)
            {
                string locUri = link.ProviderLocation.IdentifierOfType(NationalProviderIdentifierType.NHSDS).Value;
                string orgUri = link.ProviderLocation.ProviderOrganisation.IdentifierOfType(NationalProviderIdentifierType.NHSDO).Value;
                using (var repo = new ProviderOrganisationRepository(UserContext, OrganisationContext, true))
                {
                    // The link's location is attached to local data by NHSDO value. A known
                    // organisation is reused by id, and an unknown one is inserted first.
                    var existingOrganisation = repo.Get(a => a.ProviderOrganisationIdentifiers.Any(pli => pli.ProviderIdentifierTypeId == (int)NationalProviderIdentifierType.NHSDO && pli.Value == orgUri));
                    if (existingOrganisation != null)
                    {
                        using (var locRepo = new ProviderLocationRepository(UserContext, true))
                        {
                            var existingLocation = locRepo.Get(a => a.ProviderLocationIdentifiers.Any(pli => pli.ProviderIdentifierTypeId == (int)NationalProviderIdentifierType.NHSDS && pli.Value == locUri));
                            // For a known organisation, a new location is attached to it by id. If
                            // the location already exists, the link points at it by id and the
                            // incoming location object is dropped.
                            if (existingLocation == null)
                            {
                                ResolveLocationIdentifiers(link.ProviderLocation.ProviderLocationIdentifiers);
                                link.ProviderLocation.ProviderOrganisationId = existingOrganisation.ProviderOrganisationId;
                                link.ProviderLocation.ProviderOrganisation = null;
                                ResolveAddresses(link.ProviderLocation.ProviderLocationAddresses);
                                ResolveClassifications(link.ProviderLocation.ProviderLocationClassifications);
                                ResolveLocationContacts(link.ProviderLocation.ProviderLocationContacts);
                            }
                            else
                            {
                                link.ProviderLocationId = existingLocation.ProviderLocationId;
                                link.ProviderLocation = null;
                            }
                        }
                    }
                    else
                    {
                        // For an unknown organisation, the location and the organisation's
                        // reference data are resolved before the organisation is added. Its
                        // ProviderOrganisationId is read back after repo.Add and used as the
                        // location's foreign key.
                        ResolveLocationIdentifiers(link.ProviderLocation.ProviderLocationIdentifiers);
                        ResolveOrganisationIdentifiers(link.ProviderLocation.ProviderOrganisation.ProviderOrganisationIdentifiers);
                        ResolveAddresses(link.ProviderLocation.ProviderLocationAddresses);
                        ResolveClassifications(link.ProviderLocation.ProviderLocationClassifications);
                        ResolveLocationContacts(link.ProviderLocation.ProviderLocationContacts);
                        ResolveOrganisationNames(link.ProviderLocation.ProviderOrganisation.ProviderOrganisationNames);
                        repo.Add(link.ProviderLocation.ProviderOrganisation);
                        link.ProviderLocation.ProviderOrganisationId = link.ProviderLocation.ProviderOrganisation.ProviderOrganisationId;
                        link.ProviderLocation.ProviderOrganisation = null;
                    }
                }
                // For a new individual the link is already in nhsdIndividual.ProviderLinks, so it
                // is only appended when an existing record is being updated.
                link.Changes.Add(new Change { ChangeTypeId = (int)ChangeType.Add });
                ResolveLinkIdentifiers(link.ProviderLinkIdentifiers);
                if (existingIndividual != null)
                    existingIndividual.ProviderLinks.Add(link);
            }

            // Update remaining links
            var correctLinks = existingIndividual == null
                ? new List<ProviderLink>()
                : existingIndividual.ProviderLinks.Where(link => !addedLinks.Contains(link) && !removedLinks.Contains(link));
            // correctLinks is evaluated only now, after links were appended, so it explicitly
            // excludes addedLinks. It still includes previously ended links whose location is back
            // in the directory.
            foreach (var link in correctLinks)
            {
                // Single requires each stored link's location to have exactly one NHSDS
                // identifier, and the next query requires exactly one directory link for that
                // location. Otherwise the call throws.
                string locUri = link.ProviderLocation.ProviderLocationIdentifiers
                    .Where(pli => pli.ProviderIdentifierTypeId == (int) NationalProviderIdentifierType.NHSDS)
                    .Select(pli => pli.Value)
                    .Single();
                var correctLink = nhsdIndividual.ProviderLinks.Except(addedLinks).Select(nl => new {nl, pli = nl.ProviderLocation.IdentifierOfType(NationalProviderIdentifierType.NHSDS)})
                    .Where(a => a.pli.Value == locUri)
                    .Select(a => a.nl)
                    .Single();
                
                // Local link identifiers are kept and combined with the directory's before they
                // are resolved.
                link.ProviderLinkIdentifiers = link.ProviderLinkIdentifiers.WhereLocal().Union(correctLink.ProviderLinkIdentifiers).ToList();
                ResolveLinkIdentifiers(link.ProviderLinkIdentifiers);

                // An active link records a Modify change. An ended link that reappears is reopened
                // by clearing its end time and records an Add change.
                if (link.LinkActiveEnd == null)
                    link.Changes.Add(new Change { ProviderLinkId = link.ProviderLinkId, ChangeTypeId = (int) ChangeType.Modify });
                else
                {
                    link.LinkActiveEnd = null;
                    link.Changes.Add(new Change { ProviderLinkId = link.ProviderLinkId, ChangeTypeId = (int)ChangeType.Add });
                }
            }
        }

        /// <summary>
        /// Prepares the directory's HPI-I for this organisation network: at most one is expected,
        /// and SingleOrDefault throws on more. It is stamped as Active with the current names,
        /// validation time and AHPRA value. A new individual keeps it as fetched. For an existing
        /// individual, it is added when the network has none, or copied onto the stored one.
        /// </summary>
        private void HandleIndividualHpiis(ProviderIndividual existingIndividual, ProviderIndividual nhsdIndividual)
        {
            var newHpii = nhsdIndividual.ProviderIndividualHpiis.SingleOrDefault();
            if (newHpii == null) return;
            newHpii.AccessingOrganisationNetworkId = OrganisationContext.AccessingOrganisationNetworkId;
            newHpii.ProviderIdentifierStatusId = (int)Common.ProviderIdentifierStatus.Active;
            newHpii.FamilyName = nhsdIndividual.FamilyName;
            // The given and middle names are joined with a space and trimmed, so "Ann" with an
            // empty middle name gives "Ann".
            newHpii.GivenNames = (nhsdIndividual.GivenName + " " + nhsdIndividual.MiddleName).Trim();
            newHpii.DateLastValidated = DateTime.Now;
            var ahpra = nhsdIndividual.IdentifierOfType(NationalProviderIdentifierType.AHPRA);
            newHpii.AHPRA = ahpra == null ? null : ahpra.Value;
            if (existingIndividual != null)
            {
                // Only the stored HPI-I for the current network is considered, and a duplicate for
                // the same network makes SingleOrDefault throw.
                var existingHpii = existingIndividual.ProviderIndividualHpiis.SingleOrDefault(a => a.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId);
                if (existingHpii == null && newHpii != null)
                    existingIndividual.ProviderIndividualHpiis.Add(newHpii);
                if (existingHpii != null && newHpii != null)
                {
                    // A changed HPI-I value is logged as a warning against the individual's NHSDI
                    // value, then overwritten; the record is not rejected.
                    if (existingHpii.Value != newHpii.Value)
                    {
                        string logMessage = string.Format("Individual \"{0}\"'s HPI-I changed from {1} to {2}.", existingIndividual.IdentifierOfType(NationalProviderIdentifierType.NHSDI).Value,
                            existingHpii.Value, newHpii.Value);
                        Log.Warn(logMessage);
                        existingHpii.Value = newHpii.Value;
                    }
                    existingHpii.ProviderIdentifierStatusId = newHpii.ProviderIdentifierStatusId;
                    existingHpii.AHPRA = newHpii.AHPRA;
                    existingHpii.FamilyName = newHpii.FamilyName;
                    existingHpii.GivenNames = newHpii.GivenNames;
                    existingHpii.DateLastValidated = newHpii.DateLastValidated;
                }
            }
        }

        /// <summary>
        /// Organisation counterpart of HandleIndividualHpiis. It stamps the single directory HPI-O
        /// with the network, Active status, legal name, validation time and any ABN or ACN value,
        /// then adds it or copies it onto the stored HPI-O for this network.
        /// </summary>
        private void HandleOrganisationHpios(ProviderOrganisation existingOrganisation, ProviderOrganisation nhsdOrganisation)
        {
            var newHpio = nhsdOrganisation.ProviderOrganisationHpios.SingleOrDefault();
            if (newHpio == null) return;
            newHpio.AccessingOrganisationNetworkId = OrganisationContext.AccessingOrganisationNetworkId;
            newHpio.ProviderIdentifierStatusId = (int)Common.ProviderIdentifierStatus.Active;
            newHpio.LegalName = nhsdOrganisation.LegalName;
            newHpio.DateLastValidated = DateTime.Now;
            var abn = nhsdOrganisation.IdentifierOfType(NationalProviderIdentifierType.ABN);
            var acn = nhsdOrganisation.IdentifierOfType(NationalProviderIdentifierType.ACN);
            newHpio.ABN = abn == null ? null : abn.Value;
            newHpio.ACN = acn == null ? null : acn.Value;
            if (existingOrganisation != null)
            {
                // A second stored HPI-O for the same network makes SingleOrDefault throw.
                var existingHpio = existingOrganisation.ProviderOrganisationHpios.SingleOrDefault(a => a.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId);
                if (existingHpio == null && newHpio != null)
                    existingOrganisation.ProviderOrganisationHpios.Add(newHpio);
                if (existingHpio != null && newHpio != null)
                {
                    // A changed HPI-O value is logged with the organisation's NHSDO value and then
                    // overwritten.
                    if (existingHpio.Value != newHpio.Value)
                    {
                        string logMessage = string.Format("Organisation \"{0}\"'s HPI-O changed from {1} to {2}.",
                            existingOrganisation.IdentifierOfType(NationalProviderIdentifierType.NHSDO).Value,
                            existingHpio.Value, newHpio.Value);
                        Log.Warn(logMessage);
                        existingHpio.Value = newHpio.Value;
                    }
                    existingHpio.ProviderIdentifierStatusId = newHpio.ProviderIdentifierStatusId;
                    existingHpio.ABN = newHpio.ABN;
                    existingHpio.ACN = newHpio.ACN;
                    existingHpio.LegalName = newHpio.LegalName;
                    existingHpio.DateLastValidated = newHpio.DateLastValidated;
                }
            }
        }

        /// <summary>
        /// Brings an organisation's locations in line with the directory by NHSDS identifier value.
        /// It end-dates locations that are gone, adds new ones and refreshes the ones that remain.
        /// existingLocations is a list taken before any additions, so the update pass at the end
        /// only covers locations that were stored beforehand.
        /// </summary>
        private void HandleLocations(ProviderOrganisation existingOrganisation, ProviderOrganisation nhsdOrganisation)
        {
            // Get list of URIs for provided locations
            var existingLocations = existingOrganisation == null ? new List<ProviderLocation>() : existingOrganisation.ProviderLocations.ToList();
            // This query is lazy but reads from the list copy, so appending to
            // existingOrganisation.ProviderLocations does not affect it.
            var existingLocationUris = existingLocations.Select(pl => pl.IdentifierOfType(NationalProviderIdentifierType.NHSDS).Value);

            // Get Uris of locations currently being returned in provider directory
            var correctLocationUris = nhsdOrganisation.ProviderLocations.Select(pl => pl.IdentifierOfType(NationalProviderIdentifierType.NHSDS).Value);

            // Get removed locations from provider directory
            var removedLocations = existingLocations
                .SelectMany(pl => pl.ProviderLocationIdentifiers, (pl, pli) => new {pl, pli})
                .Where(a => a.pli.ProviderIdentifierTypeId == (int) NationalProviderIdentifierType.NHSDS)
                .Where(a => !correctLocationUris.Contains(a.pli.Value))
                .Select(a => a.pl);
            // As with links, only still-open locations get an end time and a Deactivate change.
            foreach (var removedLocation in removedLocations)
            {
                if (removedLocation.LocationActiveEnd == null)
                {
                    removedLocation.Changes.Add(new Change {ProviderLocationId = removedLocation.ProviderLocationId, ChangeTypeId = (int) ChangeType.Deactivate});
                    removedLocation.LocationActiveEnd = DateTime.Now;
                }
            }
            // A new location's reference data is resolved before it is stored. For a new
            // organisation it is already in nhsdOrganisation.ProviderLocations and is not appended
            // again.
            foreach (var newLocation in nhsdOrganisation.ProviderLocations.Select(
                pl => new {pl, pli = pl.IdentifierOfType(NationalProviderIdentifierType.NHSDS)})
                .Where(a => !existingLocationUris.Contains(a.pli.Value))
                .Select(a => a.pl))
            {
                newLocation.Changes.Add(new Change {ChangeTypeId = (int) ChangeType.Add});
                ResolveLocationIdentifiers(newLocation.ProviderLocationIdentifiers);
                ResolveAddresses(newLocation.ProviderLocationAddresses);
                ResolveClassifications(newLocation.ProviderLocationClassifications);
                ResolveLocationContacts(newLocation.ProviderLocationContacts);
                ResolveDocumentChannels(newLocation.DocumentChannels);
                if (existingOrganisation != null)
                    existingOrganisation.ProviderLocations.Add(newLocation);
            }

            // Update remaining locations
            foreach (var existingLocation in existingLocations.SelectMany(pl => pl.ProviderLocationIdentifiers, (pl, pli) => new {pl, pli})
                .Where(a => a.pli.ProviderIdentifierTypeId == (int)NationalProviderIdentifierType.NHSDS)
                .Where(a => correctLocationUris.Contains(a.pli.Value))
                .Select(a => a.pl))
            {
                // Each retained location takes its addresses, classifications, contacts and
                // channels from the single directory location with the same NHSDS value, and keeps
                // its local identifiers. More than one or no such directory location makes Single
                // throw.
                string locUri = existingLocation.IdentifierOfType(NationalProviderIdentifierType.NHSDS).Value;
                var correctLocation = nhsdOrganisation.ProviderLocations.Where(pl => pl.IdentifierOfType(NationalProviderIdentifierType.NHSDS).Value == locUri).Single();
                existingLocation.ProviderLocationIdentifiers = existingLocation.ProviderLocationIdentifiers.WhereLocal().Union(correctLocation.ProviderLocationIdentifiers).ToList();
                existingLocation.ProviderLocationAddresses = correctLocation.ProviderLocationAddresses;
                existingLocation.ProviderLocationClassifications = correctLocation.ProviderLocationClassifications;
                existingLocation.ProviderLocationContacts = correctLocation.ProviderLocationContacts;
                existingLocation.DocumentChannels = correctLocation.DocumentChannels;
                ResolveLocationIdentifiers(existingLocation.ProviderLocationIdentifiers);
                ResolveAddresses(existingLocation.ProviderLocationAddresses);
                ResolveClassifications(existingLocation.ProviderLocationClassifications);
                ResolveLocationContacts(existingLocation.ProviderLocationContacts);
                ResolveDocumentChannels(existingLocation.DocumentChannels);
                // An open location records Modify. An ended one that reappears is reopened with an
                // Add change.
                if (existingLocation.LocationActiveEnd == null)
                    existingLocation.Changes.Add(new Change { ProviderLocationId = existingLocation.ProviderLocationId, ChangeTypeId = (int)ChangeType.Modify });
                else
                {
                    existingLocation.Changes.Add(new Change { ProviderLocationId = existingLocation.ProviderLocationId, ChangeTypeId = (int)ChangeType.Add });
                    existingLocation.LocationActiveEnd = null;
                }
            }
        }

        /// <summary>
        /// Fetches one individual from the directory and audits the call whether it succeeds or
        /// throws. A non-OK status becomes NepsServiceException, so callers only ever see a usable
        /// result.
        /// </summary>
        private ProviderIndividual GetIndividual(ProviderIndividualIdentifier identifier)
        {
            using (var service = new LookupService(UserContext, OrganisationContext))
            {
                ActivityResult<ProviderIndividual> result = null;
                try
                {
                    result = service.GetProviderIndividual(identifier);
                }
                finally
                {
                    // ReSharper disable once ExpressionIsAlwaysNull
                    var auditService = new ResourceAuditService(UserContext);
                    auditService.AuditGetProviderIndividual(service, identifier, result);
                }
                
                if (result.Status != ActivityStatus.OK)
                    throw new NepsServiceException(result.Messages);

                return result.Result;
            }
        }

        /// <summary>
        /// Organisation counterpart of GetIndividual: the same audit-in-finally, status check and
        /// exception.
        /// </summary>
        private ProviderOrganisation GetOrganisation(ProviderOrganisationIdentifier identifier)
        {
            using (var service = new LookupService(UserContext, OrganisationContext))
            {
                ActivityResult<ProviderOrganisation> result = null;
                try
                {
                    result = service.GetProviderOrganisation(identifier);
                }
                finally
                {
                    // ReSharper disable once ExpressionIsAlwaysNull
                    var auditService = new ResourceAuditService(UserContext);
                    auditService.AuditGetProviderOrganisation(service, identifier, result);
                }

                if (result.Status != ActivityStatus.OK)
                    throw new NepsServiceException(result.Messages);

                return result.Result;
            }
        }

        /// <summary>
        /// Loads the identifier type together with its IdentifierType. An unknown id throws
        /// ItemNotFoundException, which aborts ApplyMemberChange.
        /// </summary>
        private ProviderIdentifierType GetProviderIdentifierType(int providerIdentifierTypeId)
        {
            using (var repo = new ProviderIdentifierTypeRepository(UserContext, true))
            {
                var result = repo.Get(pit => pit.ProviderIdentifierTypeId == providerIdentifierTypeId, pit => pit.IdentifierType);
                if (result == null)
                    throw new ItemNotFoundException("Identifier type not found.");
                return result;
            }
        }

        /// <summary>
        /// These four identifier helpers only clear the ProviderIdentifierType object;
        /// ProviderIdentifierTypeId is left as it was.
        /// </summary>
        private void ResolveOrganisationIdentifiers(IEnumerable<ProviderOrganisationIdentifier> identifiers)
        {
            foreach (var pi in identifiers) pi.ProviderIdentifierType = null;
        }

        private void ResolveIndividualIdentifiers(IEnumerable<ProviderIndividualIdentifier> identifiers)
        {
            foreach (var pi in identifiers) pi.ProviderIdentifierType = null;
        }

        private void ResolveLocationIdentifiers(IEnumerable<ProviderLocationIdentifier> identifiers)
        {
            foreach (var pi in identifiers) pi.ProviderIdentifierType = null;
        }

        private void ResolveLinkIdentifiers(IEnumerable<ProviderLinkIdentifier> identifiers)
        {
            foreach (var pi in identifiers) pi.ProviderIdentifierType = null;
        }

        /// <summary>
        /// KnownAsType is required, and no reference set is passed. On a miss, a refresh by name
        /// therefore updates an empty list of sets.
        /// </summary>
        private void ResolveOrganisationNames(IEnumerable<ProviderOrganisationName> names)
        {
            foreach (var poname in names)
                ResolveRequiredReferenceData(poname, r => r.KnownAsType, r => r.KnownAsTypeReferenceItemId);
        }

        /// <summary>
        /// A channel's document type is required. Channel type, format, carrier and proprietary
        /// value types are optional, and each is tied to its own reference set for refreshing.
        /// </summary>
        private void ResolveDocumentChannels(IEnumerable<DocumentChannel> channels)
        {
            foreach (var channel in channels)
            {
                ResolveRequiredReferenceData(channel, r => r.DocumentType, r => r.DocumentTypeReferenceItemId, ReferenceSet.DocumentType);
                foreach (var channelType in channel.ChannelTypes)
                {
                    ResolveOptionalReferenceData(channelType, r => r.ChannelTypeReferenceItem, r => r.ChannelTypeReferenceItemId, ReferenceSet.ChannelType);
                    ResolveOptionalReferenceData(channelType, r => r.DocumentFormat, r => r.DocumentFormatReferenceItemId, ReferenceSet.DocumentFormat);
                    foreach (var channelCarrier in channelType.ChannelCarriers)
                    {
                        ResolveOptionalReferenceData(channelCarrier, r => r.ChannelCarrierReferenceItem, r => r.ChannelCarrierReferenceItemId, ReferenceSet.ChannelCarrier);
                        foreach (var channelCarrierProprietaryValue in channelCarrier.ChannelCarrierProprietaryValues)
                            ResolveOptionalReferenceData(channelCarrierProprietaryValue, r => r.ReferenceItem, r => r.ValueTypeReferenceItemId, ReferenceSet.IdentifierType);
                    }
                    foreach (var proprietaryValue in channelType.ProprietaryValues)
                        ResolveOptionalReferenceData(proprietaryValue, v => v.ReferenceItem, v => v.ValueTypeReferenceItemId, ReferenceSet.IdentifierType);
                }
            }
        }

        /// <summary>
        /// Aliases use the same required KnownAsType resolution as organisation names.
        /// </summary>
        private void ResolveIndividualAliases(IEnumerable<ProviderIndividualAlias> aliases)
        {
            foreach (var poname in aliases)
                ResolveRequiredReferenceData(poname, r => r.KnownAsType, r => r.KnownAsTypeReferenceItemId);
        }

        /// <summary>
        /// Both purpose and type must resolve for every individual contact, or the whole member
        /// change fails.
        /// </summary>
        private void ResolveIndividualContacts(IEnumerable<ProviderIndividualContact> contacts)
        {
            foreach (var contact in contacts)
            {
                ResolveRequiredReferenceData(contact, r => r.ContactPurpose, r => r.ContactPurposeReferenceItemId);
                ResolveRequiredReferenceData(contact, r => r.ContactType, r => r.ContactTypeReferenceItemId);
            }
        }

        /// <summary>
        /// Location contacts follow the same rule as individual contacts.
        /// </summary>
        private void ResolveLocationContacts(IEnumerable<ProviderLocationContact> contacts)
        {
            foreach (var contact in contacts)
            {
                ResolveRequiredReferenceData(contact, r => r.ContactPurpose, r => r.ContactPurposeReferenceItemId);
                ResolveRequiredReferenceData(contact, r => r.ContactType, r => r.ContactTypeReferenceItemId);
            }
        }

        /// <summary>
        /// Each occupation must resolve to a local reference item.
        /// </summary>
        private void ResolveOccupations(IEnumerable<ProviderOccupation> occupations)
        {
            foreach (var occupation in occupations)
                ResolveRequiredReferenceData(occupation, a => a.Occupation, a => a.OccupationReferenceItemId);
        }

        /// <summary>
        /// Contact purpose is required. The other address parts are optional and, when unknown, are
        /// logged and left with a null id.
        /// </summary>
        private void ResolveAddresses(IEnumerable<ProviderLocationAddress> addresses)
        {
            foreach (var address in addresses)
            {
                ResolveRequiredReferenceData(address, r => r.ContactPurpose, r => r.ContactPurposeReferenceItemId);
                ResolveOptionalReferenceData(address, r => r.FlatType, r => r.FlatTypeReferenceItemId);
                ResolveOptionalReferenceData(address, r => r.LevelType, r => r.LevelTypeReferenceItemId);
                ResolveOptionalReferenceData(address, r => r.PostalDeliveryType, r => r.PostalDeliveryTypeReferenceItemId);
                ResolveOptionalReferenceData(address, r => r.State, r => r.StateReferenceItemId);
                ResolveOptionalReferenceData(address, r => r.StreetSuffix, r => r.StreetSuffixReferenceItemId);
                ResolveOptionalReferenceData(address, r => r.StreetType, r => r.StreetTypeReferenceItemId);
                ResolveOptionalReferenceData(address, r => r.Suburb, r => r.SuburbReferenceItemId);
            }
        }

        /// <summary>
        /// Each classification must resolve to a local reference item.
        /// </summary>
        private void ResolveClassifications(IEnumerable<ProviderLocationClassification> classifications)
        {
            foreach (var classification in classifications)
                ResolveRequiredReferenceData(classification, r => r.Classification, r => r.ClassificationReferenceItemId);
        }

        /// <summary>
        /// Resolves an optional reference. A missing object gives a null id. A found item sets its
        /// id and clears the object. An item that is still unknown after a refresh is logged as a
        /// warning, not thrown, and gives a null id. For example, an unknown gender URI logs
        /// "Cannot find Gender reference item with URI …" and leaves SexReferenceItemId null.
        /// </summary>
        private void ResolveOptionalReferenceData<T>(T item,
            System.Linq.Expressions.Expression<Func<T, ReferenceItem>> referenceItemProperty,
            System.Linq.Expressions.Expression<Func<T, int?>> referenceItemIdProperty,
            params ReferenceSet[] referenceSets)
        {
            var svcItem = Get(item, referenceItemProperty);
            if (svcItem != null)
            {
                var result = LookupReferenceItemWithUpdate(svcItem, referenceSets);
                if (result == null)
                {
                    // The message names the Name when there is no Uri, matching how
                    // LookupReferenceItem searches in that case.
                    var ex = new InvalidReferenceDataException(svcItem.Uri == null
                        ? string.Format("Cannot find {0} reference item with name {1}", string.Join(" or ", referenceSets), svcItem.Name)
                        : string.Format("Cannot find {0} reference item with URI {1}", string.Join(" or ", referenceSets), svcItem.Uri));
                    Log.Warn(ex);
                    Set(item, referenceItemIdProperty, (int?) null);
                }
                else
                    Set(item, referenceItemIdProperty, result.ReferenceItemId);
                Set(item, referenceItemProperty, null);
            }
            else
                Set(item, referenceItemIdProperty, (int?) null);
        }

        /// <summary>
        /// Resolves a required reference. A missing object or an unknown item throws
        /// InvalidReferenceDataException, which ends the current member change;
        /// ProcessPendingChanges logs it and keeps the row.
        /// </summary>
        private void ResolveRequiredReferenceData<T>(T item,
            System.Linq.Expressions.Expression<Func<T, ReferenceItem>> referenceItemExpression,
            System.Linq.Expressions.Expression<Func<T, int>> referenceItemIdExpression,
            params ReferenceSet[] referenceSets)
        {
            var svcItem = Get(item, referenceItemExpression);
            if (svcItem != null)
            {
                var result = LookupReferenceItemWithUpdate(svcItem, referenceSets);
                if (result == null)
                    throw new InvalidReferenceDataException(string.Format("Cannot find {0} reference item with URI {1}",
                        string.Join(" or ", referenceSets), svcItem.Uri));
                // The id is written before the object is cleared, so the entity ends up holding
                // only the id.
                Set(item, referenceItemIdExpression, result.ReferenceItemId);
                Set(item, referenceItemExpression, null);
            }
            else
                throw new InvalidReferenceDataException(string.Format("Required reference item {0} not supplied",
                    string.Join(" or ", referenceSets)));
        }

        /// <summary>
        /// Looks the item up locally and refreshes at most once on a miss. An item with a URI
        /// triggers retrieval of the set containing that URI; one without a URI updates the listed
        /// sets. Then it looks up again and returns null if still missing.
        /// </summary>
        private ReferenceItem LookupReferenceItemWithUpdate(ReferenceItem svcItem, params ReferenceSet[] referenceSets)
        {
            var result = LookupReferenceItem(svcItem);

            if (result == null)
            {
                var refDataService = new ReferenceDataService(UserContext);
                if (svcItem.Uri != null)
                    refDataService.RetrieveSetForMissingItem(svcItem.Uri);
                else
                    refDataService.UpdateSets(referenceSets);
                result = LookupReferenceItem(svcItem);
            }
            return result;
        }

        /// <summary>
        /// A URI is matched exactly. Without a URI, items are matched by Name, and when several
        /// share the name the one with the latest DateCreated wins.
        /// </summary>
        private ReferenceItem LookupReferenceItem(ReferenceItem svcItem)
        {
            using (var repo = new ReferenceItemRepository(UserContext, true))
                return svcItem.Uri != null ? repo.Get(r => r.Uri == svcItem.Uri)
                    : repo.List(r => r.Name == svcItem.Name).OrderBy(r => r.DateCreated).LastOrDefault();
        }
    }
}
