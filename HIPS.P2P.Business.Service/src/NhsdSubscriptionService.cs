/*
 * Manages an accessing organisation's areas of interest: it lists them, and it adds, updates or
 * deletes them in the master index (NEPS) and then mirrors each change locally. Each write method
 * first validates the request and requires exactly one subscription on OrganisationContext. It
 * then resolves the referenced services, geographical areas and provider identifier types against
 * the reference repositories, replacing the supplied objects with stored ones and filling in their
 * ids. Next it calls SubscriptionService and audits that call in a finally block. Only after an OK
 * status does it write to AreaOfInterestRepository and pass the NEPS change set to
 * NhsdSynchronisationService. Every read by code is limited to the caller's accessing
 * organisation.
 */
namespace HIPS.P2P.Business.Service
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using HIPS.P2P.Common;
	using HIPS.P2P.Common.Model;
    using HIPS.P2P.Common.Model.UserIdentity;
    using HIPS.P2P.Data.DataAccess.Repository;
    using HIPS.P2P.Common.Exception;
    using HIPS.P2P.Resource.Neps.Service;

    /// <summary>
    /// Service Class handling subscription areas of interest.
    /// </summary>
    public class NhsdSubscriptionService : BusinessServiceBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NhsdSubscriptionService" /> class.
        /// </summary>
        /// <param name="userContext">The current user context.</param>
        public NhsdSubscriptionService(UserBase userContext)
            : base(userContext)
        {
        }

        /// <summary>
        /// Lists the subscription definitions.
        /// </summary>
        /// <returns>List of <see cref="AreaOfInterest" /></returns>
        public List<AreaOfInterest> ListSubscriptionDefinitions()
        {
            // A fresh repository is opened and disposed for this one read, as in every other
            // method here.
            using (var repository = new AreaOfInterestRepository(this.UserContext, autoSave: true))
            {
                // Only areas whose subscription belongs to the current accessing organisation are
                // returned. The further expressions name the related subscription, identifier
                // types, states, suburbs and service reference sets reached from each item.
                return repository.List(
                    aoi => aoi.Subscription.AccessingOrganisationId == this.OrganisationContext.AccessingOrganisationId,
                    aoi => aoi.Subscription, aoi => aoi.AreaOfInterestProviderIdentifiers,
                    aoi => aoi.AreaOfInterestProviderIdentifiers.Select(i => i.ProviderIdentifierType),
                    aoi => aoi.AreaOfInterestGeographicalAreas.Select(aoiga => aoiga.State), aoi => aoi.AreaOfInterestGeographicalAreas.Select(aoiga => aoiga.Suburb),
                    aoi => aoi.AreaOfInterestServices.Select(aois => aois.Service.ReferenceSet));
            }
        }

        /// <summary>
        /// Adds a new area of interest to the master index (NEPS).
        /// </summary>
        /// <param name="request">The area of interest to be added.</param>
        /// <returns>Created <see cref="AreaOfInterest"/> object.</returns>
        /// <exception cref="HIPS.P2P.Common.Exception.UnsupportedCriteriaException">Thrown if area of interest has a code.</exception>
        /// <exception cref="HIPS.P2P.Common.Exception.InvalidReferenceDataException">Thrown if invalid occupation or classification provided.</exception>
        /// <exception cref="HIPS.P2P.Common.Exception.NepsServiceException">Thrown if NEPS cannot process the area of interest creation request.</exception>
        public AreaOfInterest AddAreaOfInterest(AreaOfInterest request)
        {
            // A code on a new area of interest is rejected, so the caller never chooses it.
            if (!string.IsNullOrEmpty(request.Code))
            {
                throw new UnsupportedCriteriaException("AreaOfInterest.Code should not be provided.");
            }

            // A null list and an empty list both fail here. An area with no occupation or
            // classification is never sent to NEPS.
            if (request.AreaOfInterestServices == null || request.AreaOfInterestServices.Count < 1)
            {
                throw new UnsupportedCriteriaException("At least one Individual Occupation or Location Classification is required.");
            }

            // Both zero and two or more subscriptions are rejected under the same message. This
            // guarantees that Single on the next line cannot throw.
            if (this.OrganisationContext.Subscriptions.Count != 1)
            {
                throw new NepsServiceException("The accessing organisation does not have a subscription.");
            }

            var accessingOrganisationSubscription = this.OrganisationContext.Subscriptions.Single();

            // These three calls change the request in place, swapping each supplied reference for
            // the stored item and setting its id. They run before the NEPS call so that NEPS and
            // the local repository both see resolved references, and any invalid reference stops
            // the request before NEPS is contacted.
            this.GetService(request.AreaOfInterestServices);
            this.GetArea(request.AreaOfInterestGeographicalAreas);
            this.GetIdentifierType(request.AreaOfInterestProviderIdentifiers);

            using (var nepsSubscriptionService = new SubscriptionService(this.UserContext, this.OrganisationContext))
            {
                // The new area is tied to the organisation's single subscription before it is
                // sent.
                request.NepsSubscriptionId = accessingOrganisationSubscription.NepsSubscriptionId;
                // The result is declared outside the try so that it can be read after the finally
                // block. If the NEPS call throws, the exception propagates after auditing and this
                // null is never read.
                ActivityResult<NepsSubscriptionChangeSet> addActivityResult = null;
                try
                {
                    addActivityResult = nepsSubscriptionService.AddAreaOfInterest(request);
                }
                finally
                {
                    // Auditing runs in finally, so the NEPS attempt is recorded whether the call
                    // returned or threw. The still-open service instance is passed along with the
                    // subscription.
                    var resourceAuditService = new ResourceAuditService(this.UserContext);
                    resourceAuditService.AuditSubscriptionOperation(accessingOrganisationSubscription, nepsSubscriptionService);
                }

                // A non-OK status stops the flow before anything is written locally, so a NEPS
                // rejection leaves the local store unchanged. The first message's description
                // becomes the exception text.
                if (addActivityResult.Status != ActivityStatus.OK)
                {
                    throw new NepsServiceException(addActivityResult.Messages.FirstOrDefault().Description);
                }

                using (var repository = new AreaOfInterestRepository(this.UserContext, autoSave: true))
                {
                    // The local record is stored only after NEPS has accepted the addition.
                    repository.Add(request);
                }

                var nhsdSyncService = new NhsdSynchronisationService(this.UserContext);
                // The change set returned by NEPS is processed after the local add, for the same
                // subscription.
                nhsdSyncService.ProcessNepsChangeSet(accessingOrganisationSubscription, addActivityResult.Result);
            }

            // The area is reloaded through the organisation-scoped lookup, so the caller receives
            // the stored item with its related data. This relies on request.Code holding a value
            // at this point, even though it had to be empty on entry.
            return this.GetAreaOfInterest(request.Code);
        }

        /// <summary>
        /// Updates the area of interest in the master index (NEPS).
        /// </summary>
        /// <param name="request">The area of interest to be updated.</param>
        /// <returns>Updated <see cref="AreaOfInterest"/> object.</returns>
        /// <exception cref="HIPS.P2P.Common.Exception.UnsupportedCriteriaException">Thrown if no code is provided.</exception>
        /// <exception cref="HIPS.P2P.Common.Exception.InvalidReferenceDataException">Thrown if invalid occupation or classification provided.</exception>
        /// <exception cref="HIPS.P2P.Common.Exception.NepsServiceException">Thrown if NEPS cannot process the area of interest update request.</exception>
        public AreaOfInterest UpdateAreaOfInterest(AreaOfInterest request)
        {
            // An update is addressed by code, so the code is mandatory, unlike in
            // AddAreaOfInterest.
            if (string.IsNullOrEmpty(request.Code))
            {
                throw new UnsupportedCriteriaException("AreaOfInterest.Code is required.");
            }

            if (request.AreaOfInterestServices == null || request.AreaOfInterestServices.Count < 1)
            {
                throw new UnsupportedCriteriaException("At least one Individual Occupation or Location Classification is required.");
            }

            if (this.OrganisationContext.Subscriptions.Count != 1)
            {
                throw new NepsServiceException("The accessing organisation does not have a subscription.");
            }

            var accessingOrganisationSubscription = this.OrganisationContext.Subscriptions.Single();

            // The stored area is loaded before references are resolved. An unknown code, or a code
            // belonging to another organisation, fails with ItemNotFoundException before NEPS is
            // contacted.
            var areaOfInterest = this.GetAreaOfInterest(request.Code);

            this.GetService(request.AreaOfInterestServices);
            this.GetArea(request.AreaOfInterestGeographicalAreas);
            this.GetIdentifierType(request.AreaOfInterestProviderIdentifiers);

            using (var nepsSubscriptionService = new SubscriptionService(this.UserContext, this.OrganisationContext))
            {
                // Only the description and the three collections are copied from the request. The
                // code and the subscription of the stored item are kept.
                areaOfInterest.Description = request.Description;
                areaOfInterest.AreaOfInterestProviderIdentifiers = request.AreaOfInterestProviderIdentifiers;
                areaOfInterest.AreaOfInterestGeographicalAreas = request.AreaOfInterestGeographicalAreas;
                areaOfInterest.AreaOfInterestServices = request.AreaOfInterestServices;

                ActivityResult<NepsSubscriptionChangeSet> updateActivityResult = null;
                try
                {
                    // The stored entity carrying the merged values is sent, not the raw request.
                    updateActivityResult = nepsSubscriptionService.UpdateAreaOfInterest(areaOfInterest);
                }
                finally
                {
                    var resourceAuditService = new ResourceAuditService(this.UserContext);
                    resourceAuditService.AuditSubscriptionOperation(accessingOrganisationSubscription, nepsSubscriptionService);
                }

                // As in the add path, a non-OK status throws before the local modification. This
                // keeps the local copy in step with what NEPS accepted.
                if (updateActivityResult.Status != ActivityStatus.OK)
                {
                    throw new NepsServiceException(updateActivityResult.Messages.FirstOrDefault().Description);
                }

                using (var repository = new AreaOfInterestRepository(this.UserContext, autoSave: true))
                {
                    repository.Modify(areaOfInterest);
                }

                var nhsdSyncService = new NhsdSynchronisationService(this.UserContext);
                nhsdSyncService.ProcessNepsChangeSet(accessingOrganisationSubscription, updateActivityResult.Result);

                // A fresh reload returns the updated area with its related data rather than the
                // in-memory entity.
                return this.GetAreaOfInterest(areaOfInterest.Code);
            }
        }

        /// <summary>
        /// Deletes the area of interest from the master index (NEPS).
        /// </summary>
        /// <param name="code">The code of the area of interest to be deleted.</param>
        /// <returns>Deleted <see cref="AreaOfInterest"/> object.</returns>
        /// <exception cref="HIPS.P2P.Common.Exception.UnsupportedCriteriaException">Thrown if no code is provided.</exception>
        /// <exception cref="HIPS.P2P.Common.Exception.ItemNotFoundException">Thrown if area of interest record doesn't exist.</exception>
        /// <exception cref="HIPS.P2P.Common.Exception.NepsServiceException">Thrown if NEPS cannot process the area of interest delete request.</exception>
        public AreaOfInterest DeleteAreaOfInterest(string code)
        {
            // A null or empty code is rejected before any subscription or repository check.
            if (string.IsNullOrEmpty(code))
            {
                throw new UnsupportedCriteriaException("AreaOfInterest.Code is required.");
            }

            if (this.OrganisationContext.Subscriptions.Count != 1)
            {
                throw new NepsServiceException("The accessing organisation does not have a subscription.");
            }

            var accessingOrganisationSubscription = this.OrganisationContext.Subscriptions.Single();

            // Loading first confirms that the area exists for this organisation and supplies the
            // entity NEPS needs for the delete.
            var areaOfInterest = this.GetAreaOfInterest(code);

            using (var nepsSubscriptionService = new SubscriptionService(this.UserContext, this.OrganisationContext))
            {
                ActivityResult<NepsSubscriptionChangeSet> deleteActivityResult = null;
                try
                {
                    // The loaded entity, not just its code, is passed to NEPS.
                    deleteActivityResult = nepsSubscriptionService.DeleteAreaOfInterest(areaOfInterest);
                }
                finally
                {
                    var resourceAuditService = new ResourceAuditService(this.UserContext);
                    resourceAuditService.AuditSubscriptionOperation(accessingOrganisationSubscription, nepsSubscriptionService);
                }

                // If NEPS rejects the delete, the local record stays in place.
                if (deleteActivityResult.Status != ActivityStatus.OK)
                {
                    throw new NepsServiceException(deleteActivityResult.Messages.FirstOrDefault().Description);
                }

                using (var repository = new AreaOfInterestRepository(this.UserContext, autoSave: true))
                {
                    repository.Remove(areaOfInterest);
                }

                var nhsdSyncService = new NhsdSynchronisationService(this.UserContext);
                nhsdSyncService.ProcessNepsChangeSet(accessingOrganisationSubscription, deleteActivityResult.Result);

                // The entity loaded before removal is returned, since it can no longer be
                // reloaded.
                return areaOfInterest;
            }
        }

        /// <summary>
        /// Gets the area of interest by code
        /// </summary>
        /// <param name="code">code of the area of interest</param>
        /// <returns>An item of <see cref="AreaOfInterest" /></returns>
        /// <exception cref="HIPS.P2P.Common.Exception.ItemNotFoundException">Thrown if area of interest does not exist</exception>
        private AreaOfInterest GetAreaOfInterest(string code)
        {
            // The shared lookup used by the update and delete paths and for the results of add and
            // update.
            using (var repository = new AreaOfInterestRepository(this.UserContext, autoSave: true))
            {
                // Matching needs both the code and the current accessing organisation, so an
                // existing code from another organisation behaves as not found.
                var areaOfInterest = repository.Get(
                    aoi => aoi.Code == code && aoi.Subscription.AccessingOrganisationId == this.OrganisationContext.AccessingOrganisationId,
                    aoi => aoi.Subscription, aoi => aoi.AreaOfInterestProviderIdentifiers.Select(aoii => aoii.ProviderIdentifierType),
                    aoi => aoi.AreaOfInterestGeographicalAreas.Select(aoiga => aoiga.State), aoi => aoi.AreaOfInterestGeographicalAreas.Select(aoiga => aoiga.Suburb),
                    aoi => aoi.AreaOfInterestServices.Select(aois => aois.Service.ReferenceSet));

                // A missing item becomes ItemNotFoundException with the code in the message
                // instead of a null return.
                if (areaOfInterest == null)
                {
                    throw new ItemNotFoundException(
                        string.Format("Unable to retrieve Area of Interest with Code '{0}'. Item could not be found.", code));
                }

                return areaOfInterest;
            }
        }

        /// <summary>
        /// Gets the service.
        /// </summary>
        /// <param name="services">The services.</param>
        /// <exception cref="HIPS.P2P.Common.Exception.InvalidReferenceDataException">
        /// Thrown if no service code provided</exception>
        private void GetService(IEnumerable<AreaOfInterestService> services)
        {
            // Each service is resolved on its own. The first failure throws, and services earlier
            // in the list may already have been replaced.
            foreach (var areaOfInterestService in services)
            {
                // The supplied values are copied into locals before the lookup overwrites
                // areaOfInterestService.Service. The later checks compare against these original
                // values.
                var serviceReferenceData = areaOfInterestService.Service;

                var serviceUri = serviceReferenceData.Uri;
                var serviceDisplayName = serviceReferenceData.DisplayName;
                var serviceCode = serviceReferenceData.Code;

                // At least one of URI, display name or code must be non-empty.
                if (string.IsNullOrEmpty(serviceUri) && string.IsNullOrEmpty(serviceDisplayName) && string.IsNullOrEmpty(serviceCode))
                {
                    throw new InvalidReferenceDataException("A code, display name or URI must be supplied for each occupation and classification.");
                }

                using (var repository = new ReferenceItemRepository(this.UserContext, autoSave: true))
                {
                    // The URI takes priority. When it is present, the item is found by URI alone,
                    // and the code and display name are only cross-checked below.
                    if (!string.IsNullOrEmpty(serviceUri))
                    {
                        areaOfInterestService.Service = repository.Get(
                            r => r.Uri == serviceUri);
                    }
                    else
                    {
                        // Without a URI, a null display name or code acts as a wildcard, but an
                        // empty string must match exactly. For example, display name null and code
                        // "X" matches an item with code "X" and any display name.
                        areaOfInterestService.Service = repository.Get(
                            r => (r.DisplayName == serviceDisplayName || serviceDisplayName == null) && (r.Code == serviceCode || serviceCode == null));
                    }
                }

                // The item must exist and its status must be exactly "ACTIVE". A found but
                // inactive item gives the same message as a missing one.
                if (areaOfInterestService.Service == null || areaOfInterestService.Service.Status != "ACTIVE")
                {
                    throw new InvalidReferenceDataException("Reference item does not exists.");
                }

                // This check applies only when both a URI and a code were supplied. A code that
                // differs from the stored item is rejected rather than silently replaced.
                if (!string.IsNullOrEmpty(serviceUri)
                    && !string.IsNullOrEmpty(serviceCode)
                    && areaOfInterestService.Service.Code != serviceCode)
                {
                    throw new InvalidReferenceDataException("Reference item Code does not match the code provided.");
                }

                // The same cross-check is applied to the display name when a URI was also
                // supplied.
                if (!string.IsNullOrEmpty(serviceUri)
                    && !string.IsNullOrEmpty(serviceDisplayName)
                    && areaOfInterestService.Service.DisplayName != serviceDisplayName)
                {
                    throw new InvalidReferenceDataException("Reference item Display Name does not match the display name provided.");
                }

                // The foreign key is set from the resolved item, so the saved link points at the
                // stored reference.
                areaOfInterestService.ServiceReferenceItemId = areaOfInterestService.Service.ReferenceItemId;
            }
        }

        /// <summary>
        /// Gets the area.
        /// </summary>
        /// <param name="areas">The areas.</param>
        private void GetArea(IEnumerable<AreaOfInterestGeographicalArea> areas)
        {
            // An area may carry a state, a suburb, both or neither. A part without the needed keys
            // is left exactly as supplied and its id is not set.
            foreach (var area in areas)
            {
                using (var repository = new ReferenceItemRepository(this.UserContext, autoSave: true))
                {
                    // A state is resolved by its code only, and only when a state with a non-empty
                    // code is present.
                    if (area.State != null && !string.IsNullOrEmpty(area.State.Code))
                    {
                        // If no reference item has this code, Get returns null and the request is
                        // rejected.
                        area.State = repository.Get(r => r.Code == area.State.Code);
                        // The state returned by the lookup replaces the supplied one. The id is
                        // copied only after the null check.
                        if (area.State == null)
                        {
                            throw new InvalidReferenceDataException("Reference item does not exists.");
                        }

                        area.StateReferenceItemId = area.State.ReferenceItemId;
                    }
                    
                    // A suburb is looked up only when both its display name and its sub-code are
                    // non-empty. A suburb with only one of them is kept as supplied.
                    if (area.Suburb != null && !string.IsNullOrEmpty(area.Suburb.DisplayName)
                        && !string.IsNullOrEmpty(area.Suburb.SubCode))
                    {
                        // The suburb must match both the display name and the sub-code. The filter
                        // reads the supplied suburb while the query runs, before this assignment
                        // replaces it.
                        area.Suburb = repository.Get(r => r.DisplayName == area.Suburb.DisplayName && r.SubCode == area.Suburb.SubCode);
                        if (area.Suburb == null)
                        {
                            throw new InvalidReferenceDataException("Reference item does not exists.");
                        }

                        // The suburb id comes from the stored reference item, as with the state.
                        area.SuburbReferenceItemId = area.Suburb.ReferenceItemId;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the identifier type.
        /// </summary>
        /// <param name="identifiers">The identifiers.</param>
        /// <exception cref="HIPS.P2P.Common.Exception.ItemNotFoundException">Thrown if provider identifier type does not exist</exception>
        private void GetIdentifierType(IEnumerable<AreaOfInterestProviderIdentifier> identifiers)
        {
            // One repository serves every identifier in the loop, unlike the per-item repositories
            // used in GetService and GetArea.
            using (var repository = new ProviderIdentifierTypeRepository(this.UserContext, autoSave: true))
            {
                foreach (var identifier in identifiers)
                {
                    // Identifier types are matched by code alone. Each supplied identifier must
                    // therefore carry a ProviderIdentifierType with a code.
                    var existingIdentifierType = repository.Get(pit => pit.Code == identifier.ProviderIdentifierType.Code);
                    
                    // An unknown type throws ItemNotFoundException, not
                    // InvalidReferenceDataException, and this stops the whole request before NEPS
                    // is contacted.
                    if (existingIdentifierType == null)
                    {
                        throw new ItemNotFoundException(string.Format("Unable to retrieve Provider identifier type with Code '{0}'. Item could not be found.", identifier.ProviderIdentifierType.Code));
                    }

                    // The stored type replaces the supplied one, and its id is copied so the saved
                    // link refers to the existing type.
                    identifier.ProviderIdentifierType = existingIdentifierType;
                    identifier.ProviderIdentifierTypeId = existingIdentifierType.ProviderIdentifierTypeId;
                }
            }
        }
    }
}
