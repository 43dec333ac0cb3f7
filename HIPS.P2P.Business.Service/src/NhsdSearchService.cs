/*
 * Validates individual and organisation search criteria, swaps caller-supplied reference values
 * for the stored records, runs the search through LookupService, and returns the results as a
 * SearchResult. FindIndividuals and FindOrganisations follow the same order. First they check that
 * a criterion is present, that an identifier is used alone and that its fields are filled. Next
 * they run ValidateAddress and the radius-needs-address check, then resolve the identifier type,
 * address and classification through GetIdentifierType, GetAddress and GetClassification. After
 * the search, the call is audited whether or not it threw. Results already held in a subscription
 * of the current accessing organisation are flagged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Exception;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Data.DataAccess.Repository;
using HIPS.P2P.Resource.Neps.Service;
using ProviderEntityType = HIPS.P2P.Common.ProviderEntityType;

namespace HIPS.P2P.Business.Service
{
    /// <summary>
    /// NHSD Lookup services
    /// </summary>
    public class NhsdSearchService : BusinessServiceBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="userContext">User Identity</param>
        public NhsdSearchService(Common.Model.UserIdentity.UserBase userContext) : base(userContext)
        {            
        }

        /// <summary>
        /// Find individuals
        /// </summary>
        public ActivityResult<SearchResult> FindIndividuals(NepsIndividualCriteria criteria)
        {
            // Reject a request with no criterion. The name patterns count as absent when null or
            // empty, but every other criterion counts as absent only when null.
            if (criteria.Identifier == null && criteria.Address == null && criteria.Occupation == null
                && criteria.ProximityRadius == null && String.IsNullOrEmpty(criteria.FirstNamePattern) && String.IsNullOrEmpty(criteria.LastNamePattern))
            {
                throw new UnsupportedCriteriaException("At least one criterion must be present in the search request.");
            }

            // An identifier search is exclusive, so any other criterion alongside it is an error,
            // even one that would pass validation on its own.
            if (criteria.Identifier != null)
            {
                if (criteria.Address != null
                    || criteria.Occupation != null
                    || criteria.ProximityRadius != null || !String.IsNullOrEmpty(criteria.FirstNamePattern) || !String.IsNullOrEmpty(criteria.LastNamePattern))
                {
                    throw new UnsupportedCriteriaException("When using Identifier no other criteria can be used.");
                }
            }

            // Both the value and the type code are required because the code is resolved to a
            // stored type further down.
            if (criteria.Identifier != null)
            {
                if (String.IsNullOrEmpty(criteria.Identifier.Value))
                {
                    throw new UnsupportedCriteriaException("Identifier.Value: Value cannot be null.");
                }

                if (String.IsNullOrEmpty(criteria.Identifier.ProviderIdentifierType.Code))
                {
                    throw new UnsupportedCriteriaException("ProviderIdentifierType.Code: Value cannot be null.");                    
                }
            }

            // ValidateAddress does nothing for a null address, so an address-free search passes
            // straight through. Otherwise it guarantees State and Suburb before GetAddress reads
            // them.
            ValidateAddress(criteria.Address);

            // A proximity radius is accepted only together with an address.
            if (criteria.ProximityRadius != null && criteria.Address == null)
            {
                throw new UnsupportedCriteriaException("Address: Value cannot be null.");
            }

            if (criteria.Identifier != null)
            {
                // The caller's type is replaced by the stored record, which throws if the code is
                // unknown or belongs to organisations. The HPII check can only run afterwards
                // because ProviderIdentifierTypeId comes from the stored record.
                criteria.Identifier.ProviderIdentifierType = GetIdentifierType(criteria.Identifier.ProviderIdentifierType.Code, ProviderEntityType.Individual);
                if (criteria.Identifier.ProviderIdentifierType.ProviderIdentifierTypeId == (int) NationalProviderIdentifierType.HPII)
                {
                    throw new UnsupportedCriteriaException("Identifier type cannot be HPII.");
                }
            }
            
            if (criteria.Address != null)
            {
                // GetAddress builds a new address object from repository items, so the criteria
                // sent to the lookup carry stored reference data rather than the caller's copies.
                criteria.Address = GetAddress(criteria.Address);
            }

            if (criteria.Occupation != null)
            {
                // Resolves the occupation by Uri, then code and sub-code, then display name. If
                // none of these is given, it comes back as an empty ReferenceItem.
                criteria.Occupation = GetClassification(criteria.Occupation);
            }
                
            using (var service = new LookupService(UserContext, OrganisationContext))
            {
                // Starts as null so the finally block can audit even when FindProviderIndividuals
                // throws, in which case the audit receives a null result.
                var result = default(ActivityResult<List<ProviderIndividual>>);

                try
                {
                    result = service.FindProviderIndividuals(criteria);
                }
                finally
                {
                    var audit = new ResourceAuditService(UserContext);
                    audit.AuditFindProviderIndividuals(service, criteria, result);
                }
                
                // A non-OK status becomes an exception, so anything this method returns carries
                // status OK.
                if (result.Status != ActivityStatus.OK)
                {
                    throw new NepsServiceException(result.Messages);
                }

                // Each link is pointed back at the individual that owns it. The Links, Locations
                // and Organisations lists built below are flattened from these links, so each item
                // can reach its individual.
                foreach (var i in result.Result)
                {
                    foreach (var link in i.ProviderLinks)
                    {
                        link.ProviderIndividual = i;
                    }
                }

                // Flag any matching subscriptions
                var subscriptionRepo = new ProviderIndividualIdentifierRepository(UserContext, true);
                using (subscriptionRepo)
                {
                    // Loads NHSDI identifiers of individuals who are members of any subscription
                    // whose accessing organisation is the current one.
                    var subscriptionMembers = subscriptionRepo.List(id => id.ProviderIdentifierTypeId == (int) NationalProviderIdentifierType.NHSDI && id.ProviderIndividual.SubscriptionMemberIndividuals.Any(smi => smi.Subscription.AccessingOrganisationId == OrganisationContext.AccessingOrganisationId));
                    // Pairs every result individual with every member identifier, then with each
                    // of the individual's own identifiers. It keeps pairs where the identifier's
                    // type code is "NHSD_URI" and its value equals the member's value. For
                    // example, 3 individuals, 10 members and 2 identifiers each give 60
                    // comparisons. An individual matched more than once is simply set to true
                    // again.
                    result.Result.SelectMany(individual => subscriptionMembers, (individual, member) => new {individual, member}).SelectMany(a => a.individual.ProviderIndividualIdentifiers, (a, resultIdentifiers) => new {a, resultIdentifiers}).Where(a =>
                        a.resultIdentifiers.ProviderIdentifierType.IdentifierType.Code == "NHSD_URI" &&
                        a.resultIdentifiers.Value == a.a.member.Value).Select(a => a.a.individual).ToList().ForEach(i =>
                            {
                                i.IsInSubscription = true;
                            });
                };

                var searchResult = new SearchResult();

                searchResult.Individuals = result.Result;
                // One entry per link across all individuals, in result order.
                searchResult.Links = result.Result.SelectMany(i => i.ProviderLinks).ToList();
                // One location per link with no Distinct, so a location shared by two links
                // appears twice.
                searchResult.Locations = result.Result.SelectMany(i => i.ProviderLinks.Select(link => link.ProviderLocation)).ToList();
                // Distinct uses the default equality comparer of the organisation type, so
                // repeated organisations collapse only as far as that comparer treats them as
                // equal.
                searchResult.Organisations = result.Result.SelectMany(i => i.ProviderLinks.Select(link => link.ProviderLocation.ProviderOrganisation)).Distinct().ToList();
                // Status and messages are copied from the lookup; by this point the status is
                // always OK.
                return new ActivityResult<SearchResult>
                           {
                               Result = searchResult,
                               Status = result.Status,
                               Messages = result.Messages
                           };
            }
        }

        /// <summary>
        /// Find organisations
        /// </summary>
        public ActivityResult<SearchResult> FindOrganisations(NepsOrganisationCriteria criteria)
        {
            // Same presence rule as for individuals, with Classification and a single NamePattern
            // in place of Occupation and the two name patterns.
            if (criteria.Identifier == null && criteria.Address == null && criteria.Classification == null
                && criteria.ProximityRadius == null && String.IsNullOrEmpty(criteria.NamePattern))
            {
                throw new UnsupportedCriteriaException("At least one criterion must be present in the search request.");
            }

            // An organisation identifier search must also stand alone.
            if (criteria.Identifier != null)
            {
                if (criteria.Address != null
                    || criteria.Classification != null
                    || criteria.ProximityRadius != null || !String.IsNullOrEmpty(criteria.NamePattern))
                {
                    throw new UnsupportedCriteriaException("When using Identifier no other criteria can be used.");
                }
            }

            if (criteria.Identifier != null)
            {
                if (String.IsNullOrEmpty(criteria.Identifier.Value))
                {
                    throw new UnsupportedCriteriaException("Identifier.Value: Value cannot be null.");
                }

                if (String.IsNullOrEmpty(criteria.Identifier.ProviderIdentifierType.Code))
                {
                    throw new UnsupportedCriteriaException("ProviderIdentifierType.Code: Value cannot be null.");
                }
            }

            // Address rules match the individual search, including the requirement that a radius
            // comes with an address.
            ValidateAddress(criteria.Address);

            if (criteria.ProximityRadius != null && criteria.Address == null)
            {
                throw new UnsupportedCriteriaException("Address: Value cannot be null.");
            }

            if (criteria.Identifier != null)
            {
                // Resolves the type and requires it to be for organisations; HPIO is then refused
                // the same way HPII is refused for individuals.
                criteria.Identifier.ProviderIdentifierType = GetIdentifierType(criteria.Identifier.ProviderIdentifierType.Code, ProviderEntityType.Organisation);
                if (criteria.Identifier.ProviderIdentifierType.ProviderIdentifierTypeId == (int)NationalProviderIdentifierType.HPIO)
                {
                    throw new UnsupportedCriteriaException("Identifier type cannot be HPIO.");
                }
            }

            if (criteria.Address != null)
            {
                criteria.Address = GetAddress(criteria.Address);
            }

            if (criteria.Classification != null)
            {
                criteria.Classification = GetClassification(criteria.Classification);
            }

            using (var service = new LookupService(UserContext, OrganisationContext))
            {
                // Null until the lookup returns, so the audit in finally still runs, with a null
                // result, if FindProviderOrganisations throws.
                var result = default(ActivityResult<List<ProviderOrganisation>>);

                try
                {
                    result = service.FindProviderOrganisations(criteria);
                }
                finally
                {
                    var audit = new ResourceAuditService(UserContext);
                    audit.AuditFindProviderOrganisations(service, criteria, result);
                }
                                
                // Any non-OK status is raised as NepsServiceException with the lookup's messages.
                if (result.Status != ActivityStatus.OK)
                {
                    throw new NepsServiceException(result.Messages);
                }

                foreach (var i in result.Result)
                {
                    // Each location is linked back to its owning organisation before the locations
                    // are flattened into the result.
                    foreach (var link in i.ProviderLocations)
                    {
                        link.ProviderOrganisation = i;
                    }
                }

                // Flag any matching subscriptions
                var subscriptionRepo = new ProviderOrganisationIdentifierRepository(UserContext, true);
                using (subscriptionRepo)
                {
                    // Loads NHSDO identifiers of organisations that are members of a subscription
                    // whose accessing organisation is the current one.
                    var subscriptionMembers = subscriptionRepo.List(id => id.ProviderIdentifierTypeId == (int)NationalProviderIdentifierType.NHSDO && id.ProviderOrganisation.SubscriptionMemberOrganisations.Any(smi => smi.Subscription.AccessingOrganisationId == OrganisationContext.AccessingOrganisationId));
                    // Same cross match as for individuals. An organisation is flagged when any of
                    // its "NHSD_URI" identifiers has the same value as a member identifier.
                    result.Result.SelectMany(organisation => subscriptionMembers, (organisation, member) => new { organisation, member }).SelectMany(a => a.organisation.ProviderOrganisationIdentifiers, (a, resultIdentifiers) => new { a, resultIdentifiers }).Where(a =>
                        a.resultIdentifiers.ProviderIdentifierType.IdentifierType.Code == "NHSD_URI" &&
                        a.resultIdentifiers.Value == a.a.member.Value).Select(a => a.a.organisation).ToList().ForEach(i =>
                            {
                                i.IsInSubscription = true;
                            });
                };

                var searchResult = new SearchResult();
                // Organisation results fill only Locations and Organisations; Individuals and
                // Links are left unset.
                searchResult.Locations = result.Result.SelectMany(i => i.ProviderLocations).ToList();
                searchResult.Organisations = result.Result;
                return new ActivityResult<SearchResult>
                {
                    Result = searchResult,
                    Status = result.Status,
                    Messages = result.Messages
                };
            }
        }

        /// <summary>
        /// Get the address
        /// </summary>
        private ProviderLocationAddress GetAddress(ProviderLocationAddress address)
        {
            // Only Suburb is copied as given. Every other part is replaced by the reference item
            // whose DisplayName equals the caller's display name.
            var result = new ProviderLocationAddress();
            result.Suburb = address.Suburb;

            using (var repo = new ReferenceItemRepository(UserContext, true))
            {
                // State is guaranteed non-null by ValidateAddress. The other parts are read
                // without a null check, so their objects must be present on the incoming address.
                result.State = repo.Get(i => i.DisplayName == address.State.DisplayName);
                result.StreetSuffix = repo.Get(i => i.DisplayName == address.StreetSuffix.DisplayName);
                result.StreetType = repo.Get(i => i.DisplayName == address.StreetType.DisplayName);
                result.FlatType = repo.Get(i => i.DisplayName == address.FlatType.DisplayName);
                result.LevelType = repo.Get(i => i.DisplayName == address.LevelType.DisplayName);
                result.PostalDeliveryType = repo.Get(i => i.DisplayName == address.PostalDeliveryType.DisplayName);
            }

            return result;
        }

        /// <summary>
        /// Get the identifier type
        /// </summary>
        private ProviderIdentifierType GetIdentifierType(string code, ProviderEntityType expectedEntityType)
        {
            // This empty instance is always overwritten by the repository result below.
            var result = new ProviderIdentifierType();
            using (var repo = new ProviderIdentifierTypeRepository(UserContext, true))
            {
                // Looks the type up by code, also passing the IdentifierType relation to the
                // repository's Get.
                result = repo.Get(i => i.Code == code, i => i.IdentifierType);
                if (result == null)
                {
                    throw new ItemNotFoundException(
                        string.Format(
                            "Unable to retrieve Provider identifier type with Code '{0}'. Item could not be found.",
                            code));
                }

                // For example, passing an organisation-only code to FindIndividuals gives
                // "Identifier for Individual required. Type X is for Organisation."
                if (result.ProviderEntityTypeId != (int)expectedEntityType)
                {
                    var entityType = (ProviderEntityType)result.ProviderEntityTypeId;
                    throw new UnsupportedCriteriaException(
                        String.Format("Identifier for {0} required. Type {1} is for {2}.",
                        expectedEntityType,
                        result.Code,
                        entityType));
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the classification
        /// </summary>
        private ReferenceItem GetClassification(ReferenceItem reference)
        {
            // Returned as an empty item when the reference has no Uri, no code and sub-code pair,
            // and no display name. The fields are copied to locals before being used in the
            // repository predicates.
            var result = new ReferenceItem();
            var uri = reference.Uri;
            var displayName = reference.DisplayName;
            var code = reference.Code;
            var subCode = reference.SubCode;
            using (var repo = new ReferenceItemRepository(UserContext, true))
            {

                // Uri takes priority. When it is present, code, sub-code and display name are used
                // only as cross-checks.
                if (!String.IsNullOrEmpty(uri))
                {
                    result = repo.Get(r => r.Uri == uri);
                    if (result == null)
                    {
                        throw new InvalidReferenceDataException(
                            string.Format("Unable to retrieve Reference item with Uri '{0}'. Item could not be found.", uri));
                    }

                    // Display names are compared ignoring case; an empty supplied display name
                    // skips this check.
                    if (!String.IsNullOrEmpty(displayName) &&
                        !String.Equals(result.DisplayName, displayName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        throw new InvalidReferenceDataException(
                            "Display name does not match the provided display name.");
                    }

                    // Throws only when both code and sub-code are supplied and neither matches; a
                    // mismatch in just one of them passes.
                    if (!String.IsNullOrEmpty(code) && !String.IsNullOrEmpty(subCode) &&
                        !String.Equals(result.Code, code, StringComparison.InvariantCultureIgnoreCase) &&
                        !String.Equals(result.SubCode, subCode, StringComparison.InvariantCultureIgnoreCase))
                    {
                        throw new InvalidReferenceDataException(
                                "Code and Sub-Code does not match the provided code and sub-code.");                        
                    }
                }
                else if (!String.IsNullOrEmpty(code) && !String.IsNullOrEmpty(subCode))
                {
                    // Code and sub-code together select the item. The repository match uses ==,
                    // while the checks below compare ignoring case.
                    result = repo.Get(r => r.Code == code && r.SubCode == subCode);
                    if (result == null)
                    {
                        throw new InvalidReferenceDataException(
                             string.Format("Unable to retrieve Reference item with Code '{0}' and Sub-Code '{1}'. Item could not be found.", code, subCode));
                    }

                    // The sub-code is known to be non-empty in this branch, so this always
                    // compares the stored sub-code with the supplied one.
                    if (!String.IsNullOrEmpty(subCode) &&
                        !String.Equals(result.SubCode, subCode, StringComparison.InvariantCultureIgnoreCase))
                    {
                        throw new InvalidReferenceDataException(
                            "Code and Sub-Code does not match the provided code and sub-code.");
                    }

                    if (!String.IsNullOrEmpty(displayName) &&
                        !String.Equals(result.DisplayName, displayName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        throw new InvalidReferenceDataException(
                            "Display name does not match the provided display name.");
                    }
                }
                else if (!String.IsNullOrEmpty(displayName))
                {
                    // With only a display name, the first matching item is used and nothing else
                    // is checked.
                    result = repo.Get(r => r.DisplayName == displayName);
                    if (result == null)
                    {
                        throw new InvalidReferenceDataException(
                            string.Format("Unable to retrieve Reference item with Display Name '{0}'. Item could not be found.", displayName));
                    }
                }
            }

            return result;            
        }

        /// <summary>
        /// Validates the address
        /// </summary>
        private void ValidateAddress(ProviderLocationAddress address)
        {
            // A null address is valid and means no address criterion.
            if (address != null)
            {
                if (address.State == null || String.IsNullOrEmpty(address.State.DisplayName))
                {
                    throw new UnsupportedCriteriaException("State: Value cannot be null.");
                }

                if (address.Suburb == null || String.IsNullOrEmpty(address.Suburb.DisplayName))
                {
                    throw new UnsupportedCriteriaException("Suburb: Value cannot be null.");
                }

                // The address's postcode is taken from the suburb's SubCode, which the error
                // message names Postcode.
                if (String.IsNullOrEmpty(address.Suburb.SubCode))
                {
                    throw new UnsupportedCriteriaException("Postcode: Value cannot be null.");                    
                }
            }
        }
    }
}
