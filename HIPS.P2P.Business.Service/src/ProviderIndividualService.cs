/*
 * Serves provider individual records for one user and organisation context. It adds and removes
 * local identifiers, each checked against an existing national identifier, and returns individuals
 * whose HPI-I has been validated. It also runs criteria searches that return individuals,
 * optionally with their links, locations, organisations and related rows. Validation starts at a
 * public GetValidated overload: it finds the individual locally, asks RequiresHpiiValidation
 * whether the stored HPI-I is missing or stale, queries HpiiService through FindHpii, and records
 * the outcome with SaveHpiiValidationSuccess or SaveHpiiValidationFailure before checking status.
 * HPI-I reads and writes are scoped to OrganisationContext.AccessingOrganisationNetworkId. Search
 * turns each criteria object into an id array, where null means no filter, then selects
 * individuals through their links and loads each requested child kind in one batched query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Caching;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Exception;
using HIPS.P2P.Common.Extensions;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Repository;
using HIPS.P2P.Data.DataAccess.Utility;
using HIPS.P2P.Resource.Hips.Service;

namespace HIPS.P2P.Business.Service
{
    /// <summary>
    /// UserContext and OrganisationContext are inherited from BusinessServiceBase. Every repository
    /// is opened inside a using block for a single call, so the service keeps no data between calls
    /// apart from those two contexts.
    /// </summary>
    public class ProviderIndividualService : BusinessServiceBase
    {
        #region Constructors

        /// <summary>
        /// The user context goes to the base class; the constructor sets no other state.
        /// </summary>
        public ProviderIndividualService(UserBase userContext)
            : base(userContext)
        { }
        #endregion

        #region Public Methods

        /// <summary>
        /// List mapped individuals
        /// </summary>
        /// <returns>List of mapped individuals</returns>
        public List<ProviderIndividual> ListMappedIndividuals()
        {
            // An individual is kept when at least one of its identifiers has a type other than
            // NHSDI, AHPRA and HPII. An individual holding only those three types, or no
            // identifiers at all, is left out. The other lambdas name the related rows to bring
            // back with each individual: contacts with type and purpose, identifiers with status
            // and type, names with KnownAsType, occupations and sex.
            using (var providerIndividualRepository = new ProviderIndividualRepository(UserContext, OrganisationContext))
                return providerIndividualRepository.List(
                    o => o.ProviderIndividualIdentifiers.FirstOrDefault(
                        identifier => identifier.ProviderIdentifierTypeId != (int)Common.NationalProviderIdentifierType.NHSDI
                        && identifier.ProviderIdentifierTypeId != (int)Common.NationalProviderIdentifierType.AHPRA
                        && identifier.ProviderIdentifierTypeId != (int)Common.NationalProviderIdentifierType.HPII) != null,
                    o => o.ProviderIndividualContacts,
                    o => o.ProviderIndividualContacts.Select(pic => pic.ContactType),
                    o => o.ProviderIndividualContacts.Select(pic => pic.ContactPurpose),
                    o => o.ProviderIndividualIdentifiers,
                    o => o.ProviderIndividualIdentifiers.Select(pii => pii.ProviderIdentifierStatus),
                    o => o.ProviderIndividualIdentifiers.Select(pii => pii.ProviderIdentifierType),
                    o => o.ProviderIndividualNames,
                    o => o.ProviderIndividualNames.Select(pin => pin.KnownAsType),
                    o => o.ProviderOccupations,
                    o => o.ProviderOccupations.Select(pis => pis.Occupation),
                    o => o.Sex);
        }

        /// <summary>
        /// Create local Identifier for main service
        /// </summary>
        /// <param name="localIdentifier"></param>
        /// <param name="nationalIdentifier"></param>
        /// <param name="familyname"></param>
        /// <param name="sex"></param>
        public void CreateLocalIdentifier(ProviderIndividualIdentifier localIdentifier, ProviderIndividualIdentifier nationalIdentifier, string familyname, string sex)
        {
            // Both identifier arguments are matched by type code and value rather than by id, so
            // callers must fill ProviderIdentifierType.Code on each of them.
            using (var providerIndividualIdentifierRespository = new ProviderIndividualIdentifierRepository(UserContext, autoSave: true))
            {
                // Rejects a duplicate first. Any stored identifier with the same local type code
                // and value stops the call before the national identifier is read or anything is
                // written.
                if (providerIndividualIdentifierRespository.Get(o => o.ProviderIdentifierType.Code == localIdentifier.ProviderIdentifierType.Code && o.Value == localIdentifier.Value, o => o.ProviderIdentifierType) != null)
                    throw new ProviderIndividualIdentifierException("The specified local identifier already exists");

                // The national identifier locates the individual who will own the new local
                // identifier. Sex and names are loaded with it because the checks below compare
                // them with the caller's values.
                var retrieved = providerIndividualIdentifierRespository.Get(
                    o => o.ProviderIdentifierType.Code == nationalIdentifier.ProviderIdentifierType.Code
                        && o.Value == nationalIdentifier.Value, 
                    o => o.ProviderIdentifierType,
                    o => o.ProviderIndividual,
                    o=>o.ProviderIndividual.Sex,
                    o=>o.ProviderIndividual.ProviderIndividualNames);

                // A national identifier that is not stored ends the call here, so a local
                // identifier can never be created without an owner.
                if (retrieved == null)
                    throw new ProviderIndividualIdentifierException("The specified national identifier parameter does not exist");
                // Sex is compared by exact, case-sensitive code, while the family name below
                // ignores case. For example, stored family name "Smith" accepts "SMITH", but sex
                // code "m" does not match a stored "M".
                if (retrieved.ProviderIndividual.Sex.Code != sex)
                    throw new ProviderIndividualIdentifierException("Validation failure on specified sex code parameter");
                if (!String.Equals(retrieved.ProviderIndividual.FamilyName, familyname, StringComparison.OrdinalIgnoreCase))
                    throw new ProviderIndividualIdentifierException("Validation failure on specified family name parameter");

                // Every exception raised in this block, including the type checks' own exceptions,
                // is caught below. It is rethrown as ProviderIndividualIdentifierException
                // carrying only the original message.
                try
                {
                    using (var providerIdentifierTypeRepository = new ProviderIdentifierTypeRepository(UserContext, autoSave: true))
                    {
                        // The local type is looked up again by code to get its id and to check
                        // what kind of type it is. Only the code on the supplied localIdentifier
                        // is trusted.
                        var localIdentifierType = providerIdentifierTypeRepository.Get(o => o.Code == localIdentifier.ProviderIdentifierType.Code);

                        if (localIdentifierType == null)
                            throw new ProviderIndividualIdentifierException("The Identifier Type that was supplied does not exist");

                        // The type must belong to the Individual entity kind; a type meant for
                        // locations or organisations is refused.
                        if (localIdentifierType.ProviderEntityTypeId != (int)Common.ProviderEntityType.Individual)
                            throw new ProviderLocationIdentifierException("The identifier type that was supplied is not used for individuals");

                        // A type with an IdentifierTypeReferenceItemId counts as national, so only
                        // types without one may be added through this method.
                        if (localIdentifierType.IdentifierTypeReferenceItemId.HasValue)
                            throw new ProviderLocationIdentifierException("The identifier type that was supplied is a national identifier type");

                        // The new row joins the found individual to the looked-up local type and
                        // the caller's value, and always starts with Active status. The supplied
                        // localIdentifier object itself is not stored.
                        providerIndividualIdentifierRespository.Add(new ProviderIndividualIdentifier()
                        {
                            ProviderIndividualId = retrieved.ProviderIndividualId,
                            ProviderIdentifierTypeId = localIdentifierType.ProviderIdentifierTypeId,
                            Value = localIdentifier.Value,
                            ProviderIdentifierStatusId = (int)Common.ProviderIdentifierStatus.Active
                        });
                    }
                }
                catch (Exception e)
                {
                    // Only the message survives the wrap; the inner exception and its original
                    // type are not kept.
                    throw new ProviderIndividualIdentifierException(e.Message);
                }
            }
        }

        /// <summary>
        /// Delete both local and national Identifier for main service
        /// </summary>
        /// <param name="localIdentifier"></param>
        /// <param name="nationalIdentifier"></param>

        public void DeleteLocalIndividual(ProviderIndividualIdentifier localIdentifier, ProviderIndividualIdentifier nationalIdentifier)
        {
            // Only the local identifier row is removed. The national identifier serves to find and
            // confirm the individual and is left in place.
            using (var providerIndividualIdentifierRespository = new ProviderIndividualIdentifierRepository(UserContext, autoSave: true))
            {
                // The national identifier is found by type code and value. If it is missing, the
                // call fails before the local identifier is examined.
                var providerNationalIndividualIdentifier = providerIndividualIdentifierRespository.Get(
                    o => o.ProviderIdentifierType.Code == nationalIdentifier.ProviderIdentifierType.Code
                        && o.Value == nationalIdentifier.Value, 
                    o => o.ProviderIdentifierType,
                    o => o.ProviderIndividual,
                    o => o.ProviderIndividual.Sex,
                    o => o.ProviderIndividual.ProviderIndividualNames,
                    o => o.ProviderIdentifierStatus);

                if (providerNationalIndividualIdentifier == null)
                    throw new ProviderIndividualIdentifierException("The specified national identifier parameter does not exist");

                // The local identifier is matched the same way, by type code and value, with its
                // type loaded for the national-type check below.
                var providerLocalIndividualIdentifier = providerIndividualIdentifierRespository.Get(
                    o => o.ProviderIdentifierType.Code == localIdentifier.ProviderIdentifierType.Code
                    && o.Value == localIdentifier.Value,
                    o => o.ProviderIdentifierType);

                if (providerLocalIndividualIdentifier == null)
                    throw new ProviderIndividualIdentifierException("The specified local identifier does not exist");

                // A type linked to a reference item counts as national; only local identifiers may be removed.
                if (providerLocalIndividualIdentifier.ProviderIdentifierType.IdentifierTypeReferenceItemId.HasValue)
                    throw new ProviderIndividualIdentifierException("The specified local identifier is of a national identifier type");

                // Both identifiers must belong to the same individual, so a local identifier
                // cannot be removed through another individual's national identifier.
                if (providerNationalIndividualIdentifier.ProviderIndividualId != providerLocalIndividualIdentifier.ProviderIndividualId)
                    throw new ProviderIndividualIdentifierException("Provider individual ID of the natiional and local identifiers do not much!");

                try
                {
                    // Any failure during removal is rethrown with its message as
                    // ProviderIndividualIdentifierException.
                    providerIndividualIdentifierRespository.Remove(providerLocalIndividualIdentifier);

                }
                catch (Exception e)
                {
                    throw new ProviderIndividualIdentifierException(e.Message);
                }

            }
        }

        /// <summary>
        /// Get a validated Provider Individual for the specified HPI-I.
        /// </summary>
        /// <param name="hpii">The Provider Individual's HPI-I.</param>
        /// <returns>An ActivityResult containing the matching Provider Individual.</returns>
        /// <exception cref="ItemNotFoundException">Thrown when the specified Provider Individual could not be found.</exception>
        /// <exception cref="IdentifierAcquisitionException">Thrown when an error occurred during identifier validation and acquisition of the HPI-I failed.</exception>
        /// <exception cref="IdentifierValidationException">Thrown when an error occurred during identifier validation.</exception>
        public ActivityResult<ProviderIndividual> GetValidated(ProviderIndividualHpii hpii)
        {
            // Get(hpii) matches on the hpii.AccessingOrganisationNetworkId the caller set, not on
            // OrganisationContext, and by default finds only individuals in the subscription.
            var individual = Get(hpii);

            if (individual == null)
                throw new ItemNotFoundException(String.Format("Unable to retrieve validated Provider Individual with HPII '{0}'. Item could not be found.", hpii.Value));

            // The private overload does the HPI-I refresh, stores the outcome and builds the
            // result with its status and messages.
            return GetValidated(individual);
        }

        /// <summary>
        /// Get a validated Provider Individual for the specified Identifier.
        /// </summary>
        /// <param name="identifier">The Identifier of the Provider Individual.</param>
        /// <returns>An ActivityResult containing the matching Provider Individual.</returns>
        /// <exception cref="ItemNotFoundException">Thrown when the specified Provider Individual could not be found.</exception>
        /// <exception cref="IdentifierAcquisitionException">Thrown when an error occurred during identifier validation and acquisition of the HPI-I failed.</exception>
        /// <exception cref="IdentifierValidationException">Thrown when an error occurred during identifier validation.</exception>
        public ActivityResult<ProviderIndividual> GetValidated(ProviderIndividualIdentifier identifier)
        {
            ProviderIndividual individual;

            // HPI-Is are stored apart from other identifiers. An identifier of type HPII is turned
            // into a ProviderIndividualHpii on the current network and looked up there. Any other
            // type is matched by code and value among the individual's identifiers.
            if (identifier.ProviderIdentifierType.Code == Common.NationalProviderIdentifierType.HPII.ToString())
            {
                var hpii = new ProviderIndividualHpii
                {
                    AccessingOrganisationNetworkId = OrganisationContext.AccessingOrganisationNetworkId,
                    Value = identifier.Value
                };

                individual = Get(hpii);
            }
            else
                individual = Get(identifier);

            // The exception names both the type code and the value, so a failed HPII lookup and a
            // failed local lookup can be told apart.
            if (individual == null)
                throw new ItemNotFoundException(String.Format("Unable to retrieve validated Provider Individual with '{0}' Identifier '{1}'. Item could not be found.", identifier.ProviderIdentifierType.Code, identifier.Value));

            return GetValidated(individual);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Get a validated Provider Individual.
        /// </summary>
        /// <param name="individual">The Provider Individual to validate.</param>
        /// <returns>An ActivityResult containing the validated Provider Individual.</returns>
        /// <exception cref="IdentifierAcquisitionException">Thrown when an error occurred during identifier validation and acquisition of the HPI-I failed.</exception>
        /// <exception cref="IdentifierValidationException">Thrown when an error occurred during identifier validation.</exception>
        private ActivityResult<ProviderIndividual> GetValidated(ProviderIndividual individual)
        {
            // Check if the individual's HPI-I requires validation.
            if (RequiresHpiiValidation(individual))
            {
                // Attempt to get a validated HPI-I.
                var hpii = GetHpii(individual);
                // When validation is due, a fresh HPI-I is sought nationally. A failure stamps the
                // stored HPI-I with an alert status and rethrows; a success saves the HPI-I and
                // reloads the individual. Either way, the current HPI-I is then checked: an
                // unresolved alert throws, and a deactivated or retired HPI-I adds a warning.
                ProviderIndividualHpii validatedHpii;

                // Each failure kind maps to a stored status. A resolved HPI-I that could not be
                // validated gets UnresolvedAlert_Resolved, while acquisition and other validation
                // failures get UnresolvedAlert_Send. The status is saved before the exception goes
                // back to the caller.
                try
                {
                    validatedHpii = GetValidatedHpii(individual, hpii);
                }
                catch (IdentifierResolvedValidationException e)
                {
                    // SaveHpiiValidationFailure does nothing when no HPI-I row is stored for this
                    // individual and network, so an individual who never had one keeps no record
                    // of the failure.
                    SaveHpiiValidationFailure(individual, Common.ProviderIdentifierStatus.UnresolvedAlert_Resolved);
                    throw e;
                }
                catch (IdentifierAcquisitionException e)
                {
                    // Acquisition failure is raised when no HPI-I was held and none could be found
                    // nationally.
                    SaveHpiiValidationFailure(individual, Common.ProviderIdentifierStatus.UnresolvedAlert_Send);
                    throw e;
                }
                catch (IdentifierValidationException e)
                {
                    // Raised when a held HPI-I could not be confirmed, or when the national reply
                    // carries an unresolved alert.
                    SaveHpiiValidationFailure(individual, Common.ProviderIdentifierStatus.UnresolvedAlert_Send);
                    throw e;
                }

                // Since we have retrieved a validated HPI-I update the HPI-I record and do a fresh retrieve of the Provider Individual.
                SaveHpiiValidationSuccess(individual, validatedHpii);

                // Fresh retrieve of the Provider Individual to ensure we have a properly populated object.
                if (individual.ProviderIndividualIdentifiers != null && individual.ProviderIndividualIdentifiers.Count > 0)
                    individual = Get((individual.ProviderIndividualIdentifiers.FirstOrDefault()));
                else
                    individual = Get(validatedHpii);
            }

            // Runs whether or not validation took place. An HPI-I that was left unvalidated
            // because it already has an unresolved alert is stopped by the check below.
            var hpiiToCheck = GetHpii(individual);

            // Check that the HPI-I has no alert/exception status.
            if (hpiiToCheck != null && hpiiToCheck.HasUnresolvedAlert())
                throw new IdentifierValidationException(String.Format("There are unresolved exceptions or alerts associated with the Provider Individual's HPI-I: {0}: {1}.", hpiiToCheck.ProviderIdentifierStatus.Code, hpiiToCheck.ProviderIdentifierStatus.Description));

            // When hpiiToCheck is null, neither the alert check nor HasWarningStatus fires, and
            // the individual is returned with no messages.
            var retval = new ActivityResult<ProviderIndividual>();
            retval.Result = individual;

            // Check that the HPI-I has no warning status.
            if (HasWarningStatus(hpiiToCheck))
            {
                // A deactivated or retired HPI-I does not block the call; the individual is still
                // returned, with a warning message attached.
                retval.Messages.Add(new ActivityMessage()
                {
                    Description = String.Format("The Provider Individual's HPI-I has a warning status: {0}: {1}", hpiiToCheck.ProviderIdentifierStatus.Code,
                        hpiiToCheck.ProviderIdentifierStatus.Description),
                    Level = ActivityMessageLevel.Warning,
                    Origin = "torvirix.hips.p2p"
                });
            }

            // The overall status is derived from the most severe message level through
            // GetMostCriticalLevel and ToActivityStatus, so a single warning message sets a
            // warning status.
            retval.Status = retval.Messages.GetMostCriticalLevel().ToActivityStatus();
            return retval;
        }

        /// <summary>
        /// Get a Provider Individual for the specified URI.
        /// </summary>
        /// <param name="uri">The URI qualified identifier of the Provider Individual.</param>
        /// <param name="excludeInactive">Indicates whether or not to exclude Provider Individuals that are not in the P2P Subscription.</param>
        /// <returns>The matching Provider Individual or null if the Provider Individual could not be found.</returns>
        internal ProviderIndividual Get(string uri, bool excludeInactive = true)
        {
            // Handles two URI forms. With excludeInactive true, only individuals in the
            // subscription can match; with false, any individual can. The non-HPI-I form matches
            // identifiers whose type has a UriQualifier, as qualifier + "/" + value. For example,
            // qualifier "Q" and value "42" match only the URI "Q/42".
            using (var providerIndividualRepository = new ProviderIndividualRepository(UserContext, OrganisationContext))
            {
                // The StartsWith test uses the HPI-I namespace without a trailing slash, and the
                // comparison adds the slash. The URI must therefore equal namespace + "/" + value
                // exactly, on the current organisation's network.
                if (uri.StartsWith("http://ns.electronichealth.net.au/id/hi/hpii/1.0"))
                    return providerIndividualRepository.Get(pi => (!excludeInactive || (excludeInactive && pi.IsInSubscription)) && pi.ProviderIndividualHpiis.Any(pih => pih.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId && ("http://ns.electronichealth.net.au/id/hi/hpii/1.0/" + pih.Value == uri)));
                else
                    return providerIndividualRepository.Get(pi => (!excludeInactive || (excludeInactive && pi.IsInSubscription)) && pi.ProviderIndividualIdentifiers.Any(pii => pii.ProviderIdentifierType.UriQualifier != null && pii.ProviderIdentifierType.UriQualifier + "/" + pii.Value == uri));
            }
        }

        /// <summary>
        /// Get the HPI-I for the specified Provider Individual.
        /// </summary>
        /// <param name="identifier">The Provider Individual's identifier for which to obtain their HPI-I.</param>
        /// <returns>The Provider Individual's HPI-I.</returns>
        internal ProviderIndividualHpii GetHpii(ProviderIndividualIdentifier identifier)
        {
            // Works in two steps: resolve the identifier to its individual, then read that
            // individual's HPI-I on the current network with its status. A missing identifier
            // throws ItemNotFoundException. An individual with no HPI-I on this network yields
            // null.
            using (var providerIndividualIdentifierRepository = new ProviderIndividualIdentifierRepository(UserContext))
            using (var providerIndividualHpiiRepository = new ProviderIndividualHpiiRepository(UserContext))
            {
                var alternateIdentifier = providerIndividualIdentifierRepository.Get(
                    i => i.Value == identifier.Value && i.ProviderIdentifierType.Code == identifier.ProviderIdentifierType.Code,
                    i => i.ProviderIdentifierType);

                if (alternateIdentifier == null)
                    throw new ItemNotFoundException(String.Format("Unable to retrieve Provider Individual '{0}' Identifier '{1}'. Item could not be found.", identifier.ProviderIdentifierType.Code, identifier.Value));

                return providerIndividualHpiiRepository.Get(i => i.ProviderIndividualId == alternateIdentifier.ProviderIndividualId && i.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId, i => i.ProviderIdentifierStatus);
            }
        }

        /// <summary>
        /// Get the HPI-I for the specified HPI-I.
        /// </summary>
        /// <param name="hpii">The Provider Individual's HPI-I for which to obtain their HPI-I.</param>
        /// <returns>The Provider Individual's HPI-I.</returns>
        internal ProviderIndividualHpii GetHpii(ProviderIndividualHpii hpii)
        {
            // Matches by value on OrganisationContext's network and ignores
            // hpii.AccessingOrganisationNetworkId. Returns null when no such HPI-I is stored.
            using (var providerIndividualHpiiRepository = new ProviderIndividualHpiiRepository(UserContext))
                return providerIndividualHpiiRepository.Get(i => i.Value == hpii.Value && i.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId, i => i.ProviderIdentifierStatus);
        }

        /// <summary>
        /// Get a validated HPI-I for the specified HPI-I.
        /// </summary>
        /// <param name="hpiiToValidate">The HPI-I to validate.</param>
        /// <returns>An ActivityResult containing the validated HPI-I.</returns>
        /// <exception cref="IdentifierAcquisitionException">Thrown when an error occurred during identifier validation and acquisition of the HPI-I failed.</exception>
        /// <exception cref="IdentifierValidationException">Thrown when an error occurred during identifier validation.</exception>
        internal ActivityResult<ProviderIndividualHpii> GetValidatedHpii(ProviderIndividualHpii hpiiToValidate)
        {
            // Takes one of two paths. An HPI-I with no subscribed local individual is checked
            // nationally by value alone and is never stored. An HPI-I that belongs to a local
            // individual goes through full individual validation, which may update the stored
            // record and status.
            var retval = new ActivityResult<ProviderIndividualHpii>();

            // Get applies the subscription filter, so an HPI-I held only by an individual outside
            // the subscription also takes the national-only path.
            var individual = Get(hpiiToValidate);

            // No local record of this HPI-I; proceed to get validated HPI-I as normal.
            if (individual == null)
            {
                // With a null individual, FindHpii runs only its lookup by HPI-I. If nothing
                // acceptable comes back, IdentifierValidationException is thrown, and nothing is
                // saved because there is no local row to update.
                retval.Result = GetValidatedHpii(null, hpiiToValidate);

                // An HPI-I with a warning status is still returned, with a warning message instead
                // of an exception.
                if (HasWarningStatus(retval.Result))
                {
                    retval.Messages.Add(new ActivityMessage()
                        {
                            Description = String.Format("The HPI-I has a warning status: {0}: {1}", retval.Result.ProviderIdentifierStatus.Code,
                                retval.Result.ProviderIdentifierStatus.Description),
                            Level = ActivityMessageLevel.Warning,
                            Origin = "torvirix.hips.p2p"
                        });
                }

                // The status reflects only the warning message above, since every failure path
                // throws before this point.
                retval.Status = retval.Messages.GetMostCriticalLevel().ToActivityStatus();
            }
            // Found local record, call GetValidated to determine warning messages, etc.
            else
            {
                // Exceptions from individual validation reach the caller unchanged, after their
                // failure status has been stored.
                var individualResult = GetValidated(individual);

                retval.Messages = individualResult.Messages;
                retval.Status = individualResult.Status;
                // The reloaded individual carries HPI-Is of all networks, so only the one for the
                // current network is returned.
                retval.Result = individualResult.Result.ProviderIndividualHpiis.SingleOrDefault(pih => pih.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId);
            }

            return retval;
        }

        /// <summary>
        /// Get the HPI-I for the specified Provider Individual.
        /// </summary>
        /// <param name="individual">The Provider Individual for which to obtain their HPI-I.</param>
        /// <returns>The Provider Individual's HPI-I.</returns>
        internal ProviderIndividualHpii GetHpii(ProviderIndividual individual)
        {
            // If the individual doesn't have an explicit HPI-I (i.e. it was found via GetHpii(hpiiToValidate)) then we must query the database for it, otherwise retrieve the one on the individual.
            if (individual.ProviderIndividualHpiis != null && individual.ProviderIndividualHpiis.Count > 1)
                return individual.ProviderIndividualHpiis.SingleOrDefault(pih => pih.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId);
            else
            {
                // Reached when the individual holds no loaded HPI-I or exactly one. The stored
                // HPI-I for this individual and network is then read with its status, so a single
                // loaded HPI-I belonging to another network is never returned.
                using (var providerIndividualHpiiRepository = new ProviderIndividualHpiiRepository(UserContext))
                    return providerIndividualHpiiRepository.Get(pih => pih.ProviderIndividualId == individual.ProviderIndividualId && pih.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId, pih => pih.ProviderIdentifierStatus);
            }
        }

        /// <summary>
        /// Indicates whether or not the Provider Individual's HPI-I requires validation.
        /// </summary>
        /// <param name="individual">The Provider Individual.</param>
        /// <returns>True if the Provider Individual has no HPI-I OR the HPI-I has not been validated within the validity period AND has not been resolved; otherwise false.</returns>
        private bool RequiresHpiiValidation(ProviderIndividual individual)
        {
            // Try to get the local record of the HPI-I.
            var hpii = GetHpii(individual);

            // If hpii is null, then the individual has no HPI-I hence we should always request it from the national system.
            if (hpii == null)
                return true;

            // The validity period is read from settings on every call and is treated as a number
            // of hours.
            var settingService = new SettingService(UserContext);
            var validityPeriod = settingService.GetHpiiValidityPeriod();

            // If not validated since the validity period or the HPI-I doesn't have a status return true.
            if (hpii != null && !hpii.HasUnresolvedAlert())
            {
                // A missing DateLastValidated counts as DateTime.MinValue, so validation is always
                // due. For example, with a 24-hour period, a validation 30 hours ago falls before
                // now minus 24 hours and validation is required; a validation 10 hours ago is
                // still valid.
                if ((hpii.DateLastValidated ?? DateTime.MinValue) < DateTime.Now.AddHours(-validityPeriod))
                    return true;
            }

            // Reached for an HPI-I validated within the period, or for one with an unresolved
            // alert. An alerted HPI-I is not sent to the national system again, and GetValidated
            // then throws on its status.
            return false;
        }

        /// <summary>
        /// Indicates whether or not the HPI-I has a warning status.
        /// </summary>
        /// <param name="hpii">The HPI-I to inspect for a warning status.</param>
        /// <returns>True if the HPI-I has de-activated or retired status; otherwise false.</returns>
        private bool HasWarningStatus(ProviderIndividualHpii hpii)
        {
            // A null HPI-I has no warning status, so callers can pass a possibly missing HPI-I
            // without testing it first.
            if (hpii == null)
                return false;

            return hpii.IsDeactivated() || hpii.IsRetired();
        }

        /// <summary>
        /// Attempt to get a validated HPI-I.
        /// </summary>
        /// <param name="individual">The individual for which to get the validated HPI-I.</param>
        /// <param name="hpii">The HPI-I that the individual currently has.</param>
        /// <exception cref="IdentifierAcquisitionException">Thrown when an error occurred during identifier validation and acquisition of the HPI-I failed.</exception>
        /// <exception cref="IdentifierValidationException">Thrown when an error occurred during identifier validation.</exception>
        private ProviderIndividualHpii GetValidatedHpii(ProviderIndividual individual, ProviderIndividualHpii hpii)
        {
            // Attempt to lookup validated HPI-I.
            var retrievedHpii = FindHpii(individual, hpii);

            // If HPI-I value has changed (e.g. after a resolve) and we couldn't find it, try using the new value to find it.
            if (retrievedHpii != null && hpii != null && retrievedHpii.Value != hpii.Value && retrievedHpii.HasAlertResolved())
            {
                // The lookup is retried with the new value from the national reply. With an
                // individual present, this runs the identifier-based step; without one, it runs
                // the lookup by HPI-I.
                retrievedHpii = FindHpii(individual, retrievedHpii);
                // This failure has its own exception type so that GetValidated stores
                // UnresolvedAlert_Resolved instead of UnresolvedAlert_Send.
                if (retrievedHpii == null)
                    throw new IdentifierResolvedValidationException("The Provider Individual's HPI-I has been resolved, but the primary HPI-I could not be validated.");
            }

            // If we haven't yet found the HPI-I then quit.
            if (retrievedHpii == null)
            {
                // The exception depends on whether an HPI-I was held. None held means acquisition
                // failed; one held means it could not be confirmed.
                if (hpii == null)
                    throw new IdentifierAcquisitionException("The Provider Individual's HPI-I could not be obtained from the national system.");
                throw new IdentifierValidationException("The Provider Individual's HPI-I required validation, but it could not be validated via the national system.");
            }

            // Ensure that the HPI-I has no alert status.
            if (retrievedHpii.HasUnresolvedAlert())
                throw new IdentifierValidationException(String.Format("The Provider Individual's HPI-I has unresolved exceptions or alerts: {0}: {1}.", retrievedHpii.ProviderIdentifierStatus.Code, retrievedHpii.ProviderIdentifierStatus.Description));

            // The returned HPI-I carries the current network id set by FindHpii, which
            // SaveHpiiValidationSuccess copies into the stored row.
            return retrievedHpii;
        }

        /// <summary>
        /// Attempt to find the specified HPI-I.
        /// </summary>
        /// <param name="individual">The individual for which to get the HPI-I.</param>
        /// <param name="hpii">The HPI-I that the individual currently has.</param>
        private ProviderIndividualHpii FindHpii(ProviderIndividual individual, ProviderIndividualHpii hpii)
        {
            // At least one argument is needed. With only hpii, the lookup by HPI-I runs. With an
            // individual, the identifier and demographic lookups run and the lookup by HPI-I is
            // skipped.
            if (individual == null && hpii == null)
                throw new ArgumentNullException("A value must be provided for either the individual or hpii parameters.");

            /* Validation Steps:
             * [1] Find by HPI-I
             * [2] Find by Identifiers (HPI-I, Registration ID)
             * [3] Find by Demographics
             */

            using (var hpiiService = new HpiiService(UserContext))
            {
                // Step 1 is to lookup using the HPI-I.
                if (individual == null)
                {
                    // Step 1 runs only when there is no individual, because the other steps need
                    // its names.
                    var foundHpii = hpiiService.FindByHpii(hpii);

                    if (foundHpii.Result != null)
                    {
                        // A reply is accepted when its status is OK, or when it is Warning with a
                        // resolved alert. Any other outcome falls through to the next step or to
                        // null. The same rule is applied at every step below.
                        if (foundHpii.Status == ActivityStatus.OK || (foundHpii.Status == ActivityStatus.Warning && foundHpii.Result.HasAlertResolved()))
                        {
                            // The accepted HPI-I is stamped with the current network id so it is
                            // stored and matched for this organisation.
                            foundHpii.Result.AccessingOrganisationNetworkId = OrganisationContext.AccessingOrganisationNetworkId;
                            return foundHpii.Result;
                        }
                    }
                }

                if (individual != null)
                {
                    // The remaining lookup steps all require the following fields to be populated, so we need to ensure that they are first.
                    if (String.IsNullOrEmpty(individual.FamilyName))
                    {
                        // Without a family name, none of the later lookups can run, so the search
                        // gives up with null and the caller raises the matching exception.
                        return null;
                    }

                    // Step 2 lookup using Identifiers; HPI-I then Registration ID
                    if (hpii != null)
                    {
                        // Step 2a sends the family name, given name and held HPI-I together. It is
                        // skipped when the individual has no HPI-I yet.
                        var foundHpii = hpiiService.FindByHpii(individual.FamilyName, individual.GivenName, hpii);
                        
                        if (foundHpii.Result != null)
                        {
                            if (foundHpii.Status == ActivityStatus.OK || (foundHpii.Status == ActivityStatus.Warning && foundHpii.Result.HasAlertResolved()))
                            {
                                foundHpii.Result.AccessingOrganisationNetworkId = OrganisationContext.AccessingOrganisationNetworkId;
                                return foundHpii.Result;
                            }
                        }
                    }

                    // Step 2b tries each AHPRA identifier in turn and returns at the first
                    // accepted reply. ProviderIndividualIdentifiers must not be null here, since
                    // Where throws on a null source.
                    foreach (var upin in individual.ProviderIndividualIdentifiers.Where(pii => pii.ProviderIdentifierTypeId == (int)Common.NationalProviderIdentifierType.AHPRA))
                    {
                        var foundHpii = hpiiService.FindByRegistrationId(individual.FamilyName, individual.GivenName, upin);
                        if (foundHpii.Result != null)
                        {
                            if (foundHpii.Status == ActivityStatus.OK || (foundHpii.Status == ActivityStatus.Warning && foundHpii.Result.HasAlertResolved()))
                            {
                                foundHpii.Result.AccessingOrganisationNetworkId = OrganisationContext.AccessingOrganisationNetworkId;
                                return foundHpii.Result;
                            }
                        }
                    }

                    // Step 3 is to lookup using demographics.
                    if (individual.Sex != null)
                    {
                        // The demographic lookup needs both sex and date of birth; if either is
                        // missing, the step is skipped.
                        if (individual.DateOfBirth != null)
                        {
                            // Each address of each location reached through a link with no
                            // LinkActiveEnd is tried in turn. An individual with no open links
                            // gets no demographic lookup. ProviderLinks and each location's
                            // addresses must not be null here.
                            foreach (var address in individual.ProviderLinks.Where(pl => !pl.LinkActiveEnd.HasValue).SelectMany(pl => pl.ProviderLocation.ProviderLocationAddresses))
                            {
                                var foundHpii = hpiiService.FindByDemographics(individual.Sex, individual.FamilyName, individual.GivenName, individual.DateOfBirth, address);
                                if (foundHpii.Result != null)
                                {
                                    if (foundHpii.Status == ActivityStatus.OK || (foundHpii.Status == ActivityStatus.Warning && foundHpii.Result.HasAlertResolved()))
                                    {
                                        foundHpii.Result.AccessingOrganisationNetworkId = OrganisationContext.AccessingOrganisationNetworkId;
                                        return foundHpii.Result;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Reached when every applicable step found nothing acceptable; GetValidatedHpii turns
            // this into an exception.
            return null;
        }

        /// <summary>
        /// Saves an HPI-I validation failure to the local database.
        /// </summary>
        /// <param name="individual">The individual that was validated.</param>
        /// <param name="providerIdentifierStatus">The identifier status obtained during validation.</param>
        private void SaveHpiiValidationFailure(ProviderIndividual individual, Common.ProviderIdentifierStatus providerIdentifierStatus)
        {
            // Only the status id of the stored row for this individual and network changes. The
            // value, names and DateLastValidated stay as they were.
            using (var providerIndividualHpiiRepository = new ProviderIndividualHpiiRepository(UserContext, autoSave: true))
            {
                var storedPih = providerIndividualHpiiRepository.Get(pii => pii.ProviderIndividualId == individual.ProviderIndividualId && pii.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId);
                
                // If we don't have a locally stored HPI-I then don't sweat saving this.. just return.
                if (storedPih == null)
                    return;
                
                // The enum value is stored directly as the status id, so the enum's numbers must
                // equal the ids in the status table.
                storedPih.ProviderIdentifierStatusId = (int)providerIdentifierStatus;
                providerIndividualHpiiRepository.Modify(storedPih);
            }
        }

        /// <summary>
        /// Saves an HPI-I validation success to the local database.
        /// </summary>
        /// <param name="individual">The individual that was validated.</param>
        /// <param name="validatedHpii">The validated HPI-I obtained during validation.</param>
        private void SaveHpiiValidationSuccess(ProviderIndividual individual, ProviderIndividualHpii validatedHpii)
        {
            // All four repositories work inside one TransactionScope. Writes on connections
            // enlisted in it are committed only when Complete is called, so an exception before
            // that point, including the duplicate check, leaves nothing written.
            using (var transaction = new System.Transactions.TransactionScope())
            using (var providerIndividualRepository = new ProviderIndividualRepository(UserContext, OrganisationContext, true))
            using (var providerIndividualHpiiRepository = new ProviderIndividualHpiiRepository(UserContext, autoSave: true))
            using (var changeRepository = new ChangeRepository(UserContext, autoSave: true))
            using (var providerIdentifierStatusRepository = new ProviderIdentifierStatusRepository(UserContext, autoSave: true))
            {
                // For example, saving individual 7 with an HPI-I value already stored on
                // individual 9 for the same network throws here, and individual 7 keeps its
                // previous record.
                if (validatedHpii != null)
                {
                    // Ensure that the updated HPI-I is not already present on another individual, since we will likely get a unique constraint violation.
                    if (providerIndividualHpiiRepository.Get(pii => pii.ProviderIndividualId != individual.ProviderIndividualId && pii.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId && pii.Value == validatedHpii.Value) != null)
                        throw new IdentifierValidationException("The Provider Individual's HPI-I was successfully validated via the national system, but is currently recorded as being assigned to a different Provider Individual.");
                }


                // The existing row for this individual and network is updated in place; when there
                // is none, a new row is built.
                var storedPih = providerIndividualHpiiRepository.Get(pii => pii.ProviderIndividualId == individual.ProviderIndividualId && pii.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId);

                if (storedPih == null && validatedHpii == null)
                    return;
                if (storedPih == null)
                    storedPih = new ProviderIndividualHpii();

                // The network id comes from validatedHpii. For HPI-Is returned by FindHpii, this
                // is the current network.
                storedPih.AccessingOrganisationNetworkId = validatedHpii.AccessingOrganisationNetworkId;
                storedPih.FamilyName = validatedHpii.FamilyName;
                storedPih.GivenNames = validatedHpii.GivenNames;
                storedPih.AHPRA = validatedHpii.AHPRA;
                storedPih.Value = validatedHpii.Value;
                // The status in the national reply is converted to the local status id by matching
                // its code against the status table.
                storedPih.ProviderIdentifierStatusId = providerIdentifierStatusRepository.Get(pis => pis.Code == validatedHpii.ProviderIdentifierStatus.Code).ProviderIdentifierStatusId;
                // Setting DateLastValidated restarts the validity window that
                // RequiresHpiiValidation checks.
                storedPih.DateLastValidated = DateTime.Now;

                // A ProviderIndividualId of 0 marks a newly built row, which is linked to the
                // individual and added; a row that was loaded is modified instead.
                if (storedPih.ProviderIndividualId == 0)
                {
                    storedPih.ProviderIndividualId = individual.ProviderIndividualId;
                    providerIndividualHpiiRepository.Add(storedPih);
                }
                else
                    providerIndividualHpiiRepository.Modify(storedPih);

                // Each successful save also writes a Modify change entry for the individual,
                // within the same transaction.
                var change = new Change();
                change.ChangeTypeId = (int)Common.ChangeType.Modify;
                change.ProviderIndividualId = individual.ProviderIndividualId;

                changeRepository.Add(change);

                transaction.Complete();
            }
        }

        /// <summary>
        /// Get the Provider Individual for the specified Identifier.
        /// </summary>
        /// <param name="identifier">The Provider Individual's identifier</param>
        /// <param name="excludeInactive">Indicates whether or not to exclude Provider Individuals that are not in the P2P Subscription.</param>
        /// <returns>The matching Provider Individual or null if the Provider Individual could not be found.</returns>
        private ProviderIndividual Get(ProviderIndividualIdentifier identifier, bool excludeInactive = true)
        {
            // Matches an individual holding an identifier with the same type code and value.
            // Identifiers come back with type, entity type and status, HPI-Is of every network
            // with status, and names and sex, so callers can read them without further queries.
            using (var providerIndividualRepository = new ProviderIndividualRepository(UserContext, OrganisationContext))
                return providerIndividualRepository.Get(pi => (!excludeInactive || (excludeInactive && pi.IsInSubscription)) && pi.ProviderIndividualIdentifiers.Any(pii => pii.ProviderIdentifierType.Code == identifier.ProviderIdentifierType.Code && pii.Value == identifier.Value),
                    pi => pi.ProviderIndividualIdentifiers.Select(pii => pii.ProviderIdentifierType),
                    pi => pi.ProviderIndividualIdentifiers.Select(pii => pii.ProviderIdentifierType.ProviderEntityType),
                    pi => pi.ProviderIndividualIdentifiers.Select(pii => pii.ProviderIdentifierStatus),
                    pi => pi.ProviderIndividualHpiis.Select(pih => pih.ProviderIdentifierStatus),
                    pi => pi.ProviderIndividualNames.Select(pin => pin.KnownAsType),
                    pi => pi.Sex);
        }

        /// <summary>
        /// Get the Provider Individual for the specified HPI-I.
        /// </summary>
        /// <param name="hpii">The Provider Individual's HPI-I</param>
        /// <param name="excludeInactive">Indicates whether or not to exclude Provider Individuals that are not in the P2P Subscription.</param>
        /// <returns>The matching Provider Individual or null if the Provider Individual could not be found.</returns>
        private ProviderIndividual Get(ProviderIndividualHpii hpii, bool excludeInactive = true)
        {
            // Matches on hpii.AccessingOrganisationNetworkId and value, so the HPI-I passed in
            // must carry a network id. GetValidated(identifier) sets that id from
            // OrganisationContext, and FindHpii results carry it too.
            using (var providerIndividualRepository = new ProviderIndividualRepository(UserContext, OrganisationContext))
                return providerIndividualRepository.Get(pi => (!excludeInactive || (excludeInactive && pi.IsInSubscription)) && pi.ProviderIndividualHpiis.Any(pih => pih.AccessingOrganisationNetworkId == hpii.AccessingOrganisationNetworkId && pih.Value == hpii.Value),
                    pi => pi.ProviderIndividualIdentifiers.Select(pii => pii.ProviderIdentifierType),
                    pi => pi.ProviderIndividualIdentifiers.Select(pii => pii.ProviderIdentifierType.ProviderEntityType),
                    pi => pi.ProviderIndividualIdentifiers.Select(pii => pii.ProviderIdentifierStatus),
                    pi => pi.ProviderIndividualHpiis.Select(pih => pih.ProviderIdentifierStatus),
                    pi => pi.ProviderIndividualNames.Select(pin => pin.KnownAsType),
                    pi => pi.Sex);
        }
        #endregion

        #region Search
        /// <summary>
        /// Returns entities nested by request: individuals, then their links, locations and
        /// organisations. Each level is filled only when it is requested and its parent level is
        /// requested too. limit and skip page the individuals only, and child levels follow
        /// whatever individuals remain.
        /// </summary>
        public SearchResult Search(ProviderIndividual individual, ProviderLink link, ProviderLocation location, ProviderOrganisation organisation, List<HIPS.P2P.Common.Entity> entities, int? limit, int? skip)
        {
            // For example, {Individual, Location} fails this check because Location requires Link,
            // while {Individual} alone passes.
            if (!ValidateEntities(entities))
                throw new InvalidOperationException("Entity consistency issue, child requires parent");

            var retVal = new SearchResult();

            // Each criteria object becomes an array of matching ids, or null when the object is
            // absent and so applies no filter.
            var criteriaIndividuals = SearchIndividual(individual);
            var criteriaLinks = SearchLink(link);
            var criteriaLocations = SearchLocation(location);
            var criteriaOrganisations = SearchOrganisation(organisation);

            if (entities.Contains(Common.Entity.Individual))
            {
                // Individual name, occupation and contact rows are loaded after paging, so only
                // the returned page is queried.
                retVal.Individuals = GetIndividuals(criteriaIndividuals, criteriaLinks, criteriaLocations, criteriaOrganisations, limit, skip);
                if (entities.Contains(Common.Entity.IndividualName))
                    LoadIndividualNames(retVal.Individuals);

                if (entities.Contains(Common.Entity.IndividualOccupation))
                    LoadIndividualOccupation(retVal.Individuals);

                if (entities.Contains(Common.Entity.IndividualContact))
                    LoadIndividualContacts(retVal.Individuals);

                if (entities.Contains(Common.Entity.Link))
                {
                    // Links are fetched for every returned individual. Link, location and
                    // organisation criteria therefore decide which individuals come back, but not
                    // which of their links are listed.
                    retVal.Links = GetLinks(retVal.Individuals);

                    // Locations are loaded even when not requested, because each link gets its
                    // ProviderLocation set; Single requires exactly one loaded location per link.
                    var locations = GetLocations(retVal.Links);
                    foreach (var link_location in retVal.Links)
                        link_location.ProviderLocation = locations.Single(l => l.ProviderLocationId == link_location.ProviderLocationId);

                    if (entities.Contains(Common.Entity.Location))
                    {
                        retVal.Locations = locations;

                        // Organisations are attached to locations in the same way as locations to
                        // links, and Single again requires exactly one match per location.
                        var organisations = GetOrganisations(retVal.Locations);
                        foreach (var location_organisation in retVal.Locations)
                            location_organisation.ProviderOrganisation = organisations.Single(o => o.ProviderOrganisationId == location_organisation.ProviderOrganisationId);

                        if (entities.Contains(Common.Entity.LocationAddress))
                            LoadLocationAddresses(retVal.Locations);
                        if (entities.Contains(Common.Entity.LocationClassification))
                            LoadLocationClassifications(retVal.Locations);
                        if (entities.Contains(Common.Entity.LocationContact))
                            LoadLocationContacts(retVal.Locations);
                        // Location channels create the DocumentChannelPreferences list. The
                        // organisation branch adds to that list, which works because Organisation
                        // implies Location and both branches test the same entity flag.
                        if (entities.Contains(Common.Entity.DocumentChannelPreference))
                            retVal.DocumentChannelPreferences = GetLocationChannels(retVal.Locations);

                        if (entities.Contains(Common.Entity.Organisation))
                        {
                            retVal.Organisations = organisations;
                            if (entities.Contains(Common.Entity.OrganisationName))
                                LoadOrganisationNames(retVal.Organisations);
                            if (entities.Contains(Common.Entity.InteractionRecord))
                                retVal.InteractionRecords = GetInteractionRecords(retVal.Organisations);

                            if (entities.Contains(Common.Entity.DocumentChannelPreference))
                                retVal.DocumentChannelPreferences.AddRange(GetOrganisationChannels(retVal.Organisations));
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// A null array means no criterion: it becomes an empty array and true is returned, so the
        /// query skips that filter. A non-null empty array, from criteria that matched nothing,
        /// returns false, and Contains on it matches nothing, so the search returns no individuals.
        /// </summary>
        private bool EnsureNotNull(ref int[] array)
        {
            if (array == null)
            {
                array = new int[0];
                return true;
            }
            return false;
        }
        /// <summary>
        /// Individuals are reached through link rows, so an individual with no link is never
        /// returned, and one with several matching links is reduced by Distinct.
        /// </summary>
        private List<ProviderIndividual> GetIndividuals(int[] individualIds, int[] linkIds, int[] locationIds, int[] organisationIds, int? limit, int? skip)
        {
            var noInd = EnsureNotNull(ref individualIds);
            var noLnk = EnsureNotNull(ref linkIds);
            var noLoc = EnsureNotNull(ref locationIds);
            var noOrg = EnsureNotNull(ref organisationIds);

            using (var repository = new ProviderLinkRepository(UserContext))
            {
                // Each flag short-circuits its Contains test, so only supplied criteria narrow the
                // link rows. For example, with only organisation criteria, individuals linked to
                // any location of the matching organisations are returned.
                var individuals =
                    repository.List(pl => (noInd || individualIds.Contains(pl.ProviderIndividualId))
                                        && (noLnk || linkIds.Contains(pl.ProviderLinkId))
                                        && (noLoc || locationIds.Contains(pl.ProviderLocation.ProviderLocationId))
                                        && (noOrg || organisationIds.Contains(pl.ProviderLocation.ProviderOrganisation.ProviderOrganisationId)),
                        pl => pl.ProviderIndividual.Sex,
                        pl => pl.ProviderIndividual.ProviderIndividualIdentifiers.Select(pii => pii.ProviderIdentifierStatus),
                        pl => pl.ProviderIndividual.ProviderIndividualIdentifiers.Select(pii => pii.ProviderIdentifierType),
                        pl => pl.ProviderIndividual.ProviderIndividualHpiis.Select(pii => pii.ProviderIdentifierStatus))
                        .Select(pl => pl.ProviderIndividual)
                        .OrderBy(i => i.ProviderIndividualId)
                        .Distinct();

                // skip and limit page the list ordered by ProviderIndividualId. For example, skip
                // 10 with limit 5 gives the 11th to 15th individuals.
                if (skip != null)
                    individuals = individuals.Skip((int)skip);

                if (limit != null)
                    individuals = individuals.Take((int)limit);

                // Each individual keeps only the HPI-Is of the current network.
                foreach (var individual in individuals)
                    individual.ProviderIndividualHpiis = individual.ProviderIndividualHpiis.Where(pih => pih.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId).ToList();

                return individuals.ToList();
            }
        }

        /// <summary>
        /// One query fetches the names for all given individuals, and each individual then gets its
        /// own list. An individual with no names gets an empty list.
        /// </summary>
        private void LoadIndividualNames(List<ProviderIndividual> individuals)
        {
            using (var repository = new ProviderIndividualNameRepository(UserContext))
            {
                var individualIds = individuals.Select(i => i.ProviderIndividualId).ToArray();
                var names = repository.List(pin => individualIds.Contains(pin.ProviderIndividualId), pin => pin.KnownAsType);
                individuals.ForEach(i => i.ProviderIndividualNames = names.Where(c => c.ProviderIndividualId == i.ProviderIndividualId).ToList());
            }
        }

        /// <summary>
        /// Occupation rows are fetched once for the whole batch with their Occupation lookup, then
        /// split per individual by id.
        /// </summary>
        private void LoadIndividualOccupation(List<ProviderIndividual> individuals)
        {
            using (var repository = new ProviderOccupationRepository(UserContext))
            {
                var individualIds = individuals.Select(i => i.ProviderIndividualId).ToArray();
                var classifications = repository.List(pic => individualIds.Contains(pic.ProviderIndividualId), pic => pic.Occupation);
                individuals.ForEach(i => i.ProviderOccupations = classifications.Where(c => c.ProviderIndividualId == i.ProviderIndividualId).ToList());
            }
        }

        /// <summary>
        /// Contacts are batched the same way, with type and purpose loaded, so each individual's
        /// list is replaced even when it is empty.
        /// </summary>
        private void LoadIndividualContacts(List<ProviderIndividual> individuals)
        {
            using (var repository = new ProviderIndividualContactRepository(UserContext))
            {
                var individualIds = individuals.Select(i => i.ProviderIndividualId).ToArray();
                var contacts = repository.List(pic => individualIds.Contains(pic.ProviderIndividualId), pic => pic.ContactType, pic => pic.ContactPurpose);
                individuals.ForEach(i => i.ProviderIndividualContacts = contacts.Where(c => c.ProviderIndividualId == i.ProviderIndividualId).ToList());
            }
        }

        /// <summary>
        /// One query fetches the addresses of all given locations, together with their lookup rows
        /// such as suburb, street type and state, and then splits them per location.
        /// </summary>
        private void LoadLocationAddresses(List<ProviderLocation> locations)
        {
            using (var repository = new ProviderLocationAddressRepository(UserContext))
            {
                var locationIds = locations.Select(i => i.ProviderLocationId).ToArray();
                var addresses = repository.List(pla => locationIds.Contains(pla.ProviderLocationId), pla => pla.ContactPurpose, pla => pla.Suburb, pla => pla.FlatType, pla => pla.LevelType, pla => pla.StreetType, pla => pla.StreetSuffix, pla => pla.PostalDeliveryType, pla => pla.State);
                locations.ForEach(i => i.ProviderLocationAddresses = addresses.Where(c => c.ProviderLocationId == i.ProviderLocationId).ToList());
            }
        }
        /// <summary>
        /// Classifications are fetched once for all locations and split by ProviderLocationId.
        /// </summary>
        private void LoadLocationClassifications(List<ProviderLocation> locations)
        {
            using (var repository = new ProviderLocationClassificationRepository(UserContext))
            {
                var locationIds = locations.Select(i => i.ProviderLocationId).ToArray();
                var classifications = repository.List(plc => locationIds.Contains(plc.ProviderLocationId), plc => plc.Classification);
                locations.ForEach(i => i.ProviderLocationClassifications = classifications.Where(c => c.ProviderLocationId == i.ProviderLocationId).ToList());
            }
        }
        /// <summary>
        /// Location contacts are batched the same way, with contact type and purpose loaded.
        /// </summary>
        private void LoadLocationContacts(List<ProviderLocation> locations)
        {
            using (var repository = new ProviderLocationContactRepository(UserContext))
            {
                var locationIds = locations.Select(i => i.ProviderLocationId).ToArray();
                var contacts = repository.List(plc => locationIds.Contains(plc.ProviderLocationId), plc => plc.ContactType, plc => plc.ContactPurpose);
                locations.ForEach(i => i.ProviderLocationContacts = contacts.Where(c => c.ProviderLocationId == i.ProviderLocationId).ToList());
            }
        }
        /// <summary>
        /// Organisation names are fetched once with KnownAsType and split per organisation; an
        /// organisation with no names gets an empty list.
        /// </summary>
        private void LoadOrganisationNames(List<ProviderOrganisation> organisations)
        {
            using (var repository = new ProviderOrganisationNameRepository(UserContext))
            {
                var organisationIds = organisations.Select(i => i.ProviderOrganisationId).ToArray();
                var names = repository.List(pon => organisationIds.Contains(pon.ProviderOrganisationId), pon => pon.KnownAsType);
                organisations.ForEach(i => i.ProviderOrganisationNames = names.Where(c => c.ProviderOrganisationId == i.ProviderOrganisationId).ToList());
            }
        }

        /// <summary>
        /// Every link of the given individuals is returned, with identifiers and their status and
        /// type. Each link's ProviderIndividual points at the already loaded individual object, and
        /// Single expects each individual id to appear once in the list.
        /// </summary>
        private List<ProviderLink> GetLinks(List<ProviderIndividual> individuals)
        {
            using (var repository = new ProviderLinkRepository(UserContext))
            {
                var individualIds = individuals.Select(i => i.ProviderIndividualId).ToArray();
                var links = repository.List(pic => individualIds.Contains(pic.ProviderIndividualId),
                    pl => pl.ProviderLinkIdentifiers.Select(pli => pli.ProviderIdentifierStatus),
                    pl => pl.ProviderLinkIdentifiers.Select(pli => pli.ProviderIdentifierType)
                    );

                foreach (var link in links)
                    link.ProviderIndividual = individuals.Single(i => i.ProviderIndividualId == link.ProviderIndividualId);

                return links;
            }
        }

        /// <summary>
        /// Returns the locations that have any of the given links; a location shared by several
        /// links appears once.
        /// </summary>
        private List<ProviderLocation> GetLocations(List<ProviderLink> links)
        {
            using (var repository = new ProviderLocationRepository(UserContext))
            {
                var linkIds = links.Select(i => i.ProviderLinkId).ToArray();
                return repository.List(loc => loc.ProviderLinks.Any(pl => linkIds.Contains(pl.ProviderLinkId)),
                    loc => loc.ProviderLocationIdentifiers.Select(pli => pli.ProviderIdentifierType),
                    loc => loc.ProviderLocationIdentifiers.Select(pli => pli.ProviderIdentifierStatus));
            }
        }

        /// <summary>
        /// Returns the organisations that have any of the given locations. Their HPI-Os are trimmed
        /// to the current network, as HPI-Is are in GetIndividuals.
        /// </summary>
        private List<ProviderOrganisation> GetOrganisations(List<ProviderLocation> locations)
        {
            using (var repository = new ProviderOrganisationRepository(UserContext, OrganisationContext))
            {
                var locationIds = locations.Select(i => i.ProviderLocationId).ToArray();
                var retval = repository.List(loc => loc.ProviderLocations.Any(pl => locationIds.Contains(pl.ProviderLocationId)),
                    org => org.ProviderOrganisationIdentifiers.Select(poi => poi.ProviderIdentifierStatus),
                    org => org.ProviderOrganisationIdentifiers.Select(poi => poi.ProviderIdentifierType),
                    org => org.ProviderOrganisationHpios.Select(poi => poi.ProviderIdentifierStatus));

                foreach (var organisation in retval)
                    organisation.ProviderOrganisationHpios = organisation.ProviderOrganisationHpios.Where(pih => pih.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId).ToList();

                return retval;
            }
        }

        /// <summary>
        /// Only channels attached to a location are taken, with their channel types, carriers,
        /// proprietary values and document type. Each channel points at its loaded location.
        /// </summary>
        private List<DocumentChannel> GetLocationChannels(List<ProviderLocation> locations)
        {
            using (var repository = new DocumentChannelRepository(UserContext))
            {
                var locationIds = locations.Select(i => i.ProviderLocationId).ToArray();
                var retval = repository.List(dc => dc.ProviderLocationId != null && locationIds.Contains((int)dc.ProviderLocationId),
                    dc => dc.ChannelTypes,
                    dc => dc.ChannelTypes.Select(ct => ct.ChannelTypeReferenceItem),
                    dc => dc.ChannelTypes.Select(ct => ct.DocumentFormat),
                    dc => dc.ChannelTypes.Select(ct => ct.ChannelCarriers),
                    dc => dc.ChannelTypes.Select(ct => ct.ChannelCarriers.Select(cc => cc.ChannelCarrierReferenceItem)),
                    dc => dc.ChannelTypes.Select(ct => ct.ChannelCarriers.Select(cc => cc.ChannelCarrierProprietaryValues)),
                    dc => dc.ChannelTypes.Select(ct => ct.ChannelCarriers
                        .Select(cc => cc.ChannelCarrierProprietaryValues.Select(pv => pv.ReferenceItem))),
                    dc => dc.ChannelTypes.Select(ct => ct.ProprietaryValues),
                    dc => dc.ChannelTypes.Select(ct => ct.ProprietaryValues.Select(pv => pv.ReferenceItem)),
                    dc => dc.DocumentType
                    );

                foreach (var channel in retval)
                    channel.ProviderLocation = locations.SingleOrDefault(l => l.ProviderLocationId == channel.ProviderLocationId);

                return retval;
            }
        }

        /// <summary>
        /// Same as GetLocationChannels, but for channels attached to an organisation; each channel
        /// points at its loaded organisation.
        /// </summary>
        private List<DocumentChannel> GetOrganisationChannels(List<ProviderOrganisation> organisations)
        {
            using (var repository = new DocumentChannelRepository(UserContext))
            {
                var organisationIds = organisations.Select(i => i.ProviderOrganisationId).ToArray();
                var retval = repository.List(dc => dc.ProviderOrganisationId != null && organisationIds.Contains((int)dc.ProviderOrganisationId),
                    dc => dc.ChannelTypes,
                    dc => dc.ChannelTypes.Select(ct => ct.ChannelTypeReferenceItem),
                    dc => dc.ChannelTypes.Select(ct => ct.DocumentFormat),
                    dc => dc.ChannelTypes.Select(ct => ct.ChannelCarriers),
                    dc => dc.ChannelTypes.Select(ct => ct.ChannelCarriers.Select(cc => cc.ChannelCarrierReferenceItem)),
                    dc => dc.ChannelTypes.Select(ct => ct.ChannelCarriers.Select(cc => cc.ChannelCarrierProprietaryValues)),
                    dc => dc.ChannelTypes.Select(ct => ct.ChannelCarriers
                        .Select(cc => cc.ChannelCarrierProprietaryValues.Select(pv => pv.ReferenceItem))),
                    dc => dc.ChannelTypes.Select(ct => ct.ProprietaryValues),
                    dc => dc.ChannelTypes.Select(ct => ct.ProprietaryValues.Select(pv => pv.ReferenceItem)),
                    dc=>dc.DocumentType
                    );

                foreach (var channel in retval)
                    channel.ProviderOrganisation = organisations.SingleOrDefault(o => o.ProviderOrganisationId == channel.ProviderOrganisationId);

                return retval;
            }
        }
        /// <summary>
        /// Returns the interaction records of the given organisations, with delegate, intermediary,
        /// payload scheme, service interface and organisation identifiers loaded.
        /// </summary>
        private List<InteractionRecord> GetInteractionRecords(List<ProviderOrganisation> organisations)
        {
            using (var repository = new InteractionRecordRepository(UserContext))
            {
                var organisationIds = organisations.Select(i => i.ProviderOrganisationId).ToArray();
                return repository.List(loc => organisationIds.Contains(loc.ProviderOrganisationId),
                    ir => ir.Delegate,
                    ir => ir.Delegate.Intermediary,
                    ir => ir.PayloadScheme.DocumentType,
                    ir => ir.PayloadScheme.PayloadPackaging,
                    ir => ir.ServiceInterface,
                    ir => ir.ProviderOrganisation.ProviderOrganisationIdentifiers.Select(poi => poi.ProviderIdentifierType),
                    ir => ir.ProviderOrganisation.ProviderOrganisationIdentifiers.Select(poi => poi.ProviderIdentifierStatus));
            }
        }
        #region Search by criteria
        /// <summary>
        /// Builds one expression per filled criterion, and queryParts.All() combines them into the
        /// single clause passed to List. Null or empty fields add nothing, and for each collection
        /// only the first element is used. A null criteria object returns null, which means no
        /// filter.
        /// </summary>
        private int[] SearchIndividual(ProviderIndividual individualCriteria)
        {
            if (individualCriteria == null)
                return null;

            var searchResult = new List<int>();

            using (var repository = new ProviderIndividualRepository(UserContext, OrganisationContext))
            {
                var queryParts = new List<Expression<Func<ProviderIndividual, bool>>>();
                // Sex can be matched by code, by description, or both; each filled field adds its
                // own part.
                if (individualCriteria.Sex != null)
                {
                    if (!String.IsNullOrEmpty(individualCriteria.Sex.Code))
                        queryParts.Add(i => i.Sex.Code == individualCriteria.Sex.Code);

                    if (!String.IsNullOrEmpty(individualCriteria.Sex.Description))
                        queryParts.Add(i => i.Sex.Description == individualCriteria.Sex.Description);
                }

                if (individualCriteria.DateOfBirth != null)
                    queryParts.Add(i => i.DateOfBirth == individualCriteria.DateOfBirth);

                // The identifier, name, contact and occupation collections must not be null, since
                // Any is called on them. Inside a criterion, a null field acts as a wildcard: for
                // example, an identifier with type code "X" and a null value matches any
                // identifier of type X.
                if (individualCriteria.ProviderIndividualIdentifiers.Any(i => i != null))
                {
                    var id = individualCriteria.ProviderIndividualIdentifiers.First();

                    // An HPII criterion is checked against the individual's HPI-Is on the current
                    // network rather than against the identifier table.
                    if (id.ProviderIdentifierType.Code == Common.NationalProviderIdentifierType.HPII.ToString())
                        queryParts.Add(o => o.ProviderIndividualHpiis.Any(i => (i.Value == id.Value || id.Value == null) && i.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId));
                    else
                        queryParts.Add(o => o.ProviderIndividualIdentifiers.Any(i => (i.Value == id.Value || id.Value == null) && (i.ProviderIdentifierType.Code == id.ProviderIdentifierType.Code || id.ProviderIdentifierType.Code == null)));
                }

                // FullName goes through RemoveWildcards, which strips a leading or trailing "*"
                // and chooses the comparison. None adds no part.
                var fullNameWildcard = individualCriteria.FullName;
                switch (RemoveWildcards(ref fullNameWildcard))
                {
                    case StringOperation.Contains:
                        queryParts.Add(i => i.FullName.Contains(fullNameWildcard));
                        break;
                    case StringOperation.StartsWith:
                        queryParts.Add(i => i.FullName.StartsWith(fullNameWildcard));
                        break;
                    case StringOperation.EndsWith:
                        queryParts.Add(i => i.FullName.EndsWith(fullNameWildcard));
                        break;
                    case StringOperation.Equals:
                        queryParts.Add(i => i.FullName == fullNameWildcard);
                        break;
                }

                // The separate name parts and title must match exactly and support no wildcards.
                if (!String.IsNullOrEmpty(individualCriteria.FamilyName))
                    queryParts.Add(o => o.FamilyName == individualCriteria.FamilyName);
                if (!String.IsNullOrEmpty(individualCriteria.GivenName))
                    queryParts.Add(o => o.GivenName == individualCriteria.GivenName);
                if (!String.IsNullOrEmpty(individualCriteria.MiddleName))
                    queryParts.Add(o => o.MiddleName == individualCriteria.MiddleName);
                if (!String.IsNullOrEmpty(individualCriteria.Title))
                    queryParts.Add(o => o.Title == individualCriteria.Title);

                if (individualCriteria.ProviderIndividualNames.Any(i => i != null))
                {
                    var name = individualCriteria.ProviderIndividualNames.First();
                    queryParts.Add(o => o.ProviderIndividualNames.Any(i => i.Value == name.Value));
                }

                if (individualCriteria.ProviderIndividualContacts.Any(i => i != null))
                {
                    var contact = individualCriteria.ProviderIndividualContacts.First();
                    queryParts.Add(o => o.ProviderIndividualContacts.Any(i => (i.ContactType.Code == contact.ContactType.Code || contact.ContactType.Code == null) && (i.ContactPurpose.Code == contact.ContactPurpose.Code || contact.ContactPurpose.Code == null) && (i.Value == contact.Value || contact.Value == null)));
                }

                if (individualCriteria.ProviderOccupations.Any(i => i != null))
                {
                    var classification = individualCriteria.ProviderOccupations.First();
                    queryParts.Add(o => o.ProviderOccupations.Any(i => (i.Occupation.Code == classification.Occupation.Code || classification.Occupation.Code == null) && (i.Occupation.Description == classification.Occupation.Description || classification.Occupation.Description == null) && (i.Occupation.DisplayName == classification.Occupation.DisplayName || classification.Occupation.DisplayName == null) && (i.Occupation.Uri == classification.Occupation.Uri || classification.Occupation.Uri == null)));
                }

                var queryClause = queryParts.All();

                // The matching individuals' ids become the criteria array used by GetIndividuals.
                var retriveval = repository.List(queryClause);

                searchResult.AddRange(retriveval.Select(o => o.ProviderIndividualId));
            }

            return searchResult.ToArray();
        }
        /// <summary>
        /// Builds location criteria in the same way as SearchIndividual: the first element of each
        /// collection is used, and null fields act as wildcards.
        /// </summary>
        private int[] SearchLocation(ProviderLocation location)
        {
            if (location == null)
                return null;

            var searchResult = new List<int>();

            using (var repository = new ProviderLocationRepository(UserContext))
            {
                var queryParts = new List<Expression<Func<ProviderLocation, bool>>>();

                if (!String.IsNullOrEmpty(location.Name))
                    queryParts.Add(i => i.Name == location.Name);

                if (!String.IsNullOrEmpty(location.Description))
                    queryParts.Add(i => i.Description == location.Description);

                if (location.ProviderLocationIdentifiers.Any(i => i != null))
                {
                    var id = location.ProviderLocationIdentifiers.First();
                    queryParts.Add(o => o.ProviderLocationIdentifiers.Any(i => (i.Value == id.Value || id.Value == null) && (i.ProviderIdentifierType.Code == id.ProviderIdentifierType.Code || id.ProviderIdentifierType.Code == null)));
                }

                if (location.ProviderLocationAddresses.Any(i => i != null))
                {
                    var address = location.ProviderLocationAddresses.First();

                    // Each typed address field gets its own Any, so different addresses of the
                    // same location can satisfy different parts. For example, a location with one
                    // address in the wanted state and another with the wanted street type still
                    // matches.
                    if (address.State != null)
                        queryParts.Add(o => o.ProviderLocationAddresses.Any(i => i.State.DisplayName == address.State.DisplayName || address.State.DisplayName == null));
                    if (address.FlatType != null)
                        queryParts.Add(o => o.ProviderLocationAddresses.Any(i => i.FlatType.DisplayName == address.FlatType.DisplayName || address.FlatType.DisplayName == null));
                    if (address.LevelType != null)
                        queryParts.Add(o => o.ProviderLocationAddresses.Any(i => i.LevelType.DisplayName == address.LevelType.DisplayName || address.LevelType.DisplayName == null));
                    if (address.ContactPurpose != null)
                        queryParts.Add(o => o.ProviderLocationAddresses.Any(i => i.ContactPurpose.Code == address.ContactPurpose.Code || address.ContactPurpose.Code == null));
                    if (address.StreetType != null)
                        queryParts.Add(o => o.ProviderLocationAddresses.Any(i => i.StreetType.DisplayName == address.StreetType.DisplayName || address.StreetType.DisplayName == null));
                    if (address.StreetSuffix != null)
                        queryParts.Add(o => o.ProviderLocationAddresses.Any(i => i.StreetSuffix.Code == address.StreetSuffix.Code || address.StreetSuffix.Code == null));
                    if (address.PostalDeliveryType != null)
                        queryParts.Add(o => o.ProviderLocationAddresses.Any(i => i.PostalDeliveryType.Code == address.PostalDeliveryType.Code || address.PostalDeliveryType.Code == null));
                    if (address.Suburb != null)
                        queryParts.Add(o => o.ProviderLocationAddresses.Any(i => (i.Suburb.DisplayName == address.Suburb.DisplayName || address.Suburb.DisplayName == null) && (i.Suburb.SubCode == address.Suburb.SubCode || address.Suburb.SubCode == null)));

                    // The plain address fields are tested together in one Any, so all of them must
                    // match on the same address; null fields are ignored.
                    queryParts.Add(o => o.ProviderLocationAddresses.Any(i => (i.FlatNumber == address.FlatNumber || address.FlatNumber == null)
                        && (i.AddressSiteName == address.AddressSiteName || address.AddressSiteName == null)
                        && (i.LevelNumber == address.LevelNumber || address.LevelNumber == null)
                        && (i.StreetNumber == address.StreetNumber || address.StreetNumber == null)
                        && (i.LotNumber == address.LotNumber || address.LotNumber == null)
                        && (i.StreetName == address.StreetName || address.StreetName == null)
                        && (i.PostalDeliveryNumber == address.PostalDeliveryNumber || address.PostalDeliveryNumber == null)
                        && (i.UnstructuredAddressLine == address.UnstructuredAddressLine || address.UnstructuredAddressLine == null)
                        && (i.Latitude == address.Latitude || address.Latitude == null)
                        && (i.Longitude == address.Longitude || address.Longitude == null)));
                }

                if (location.ProviderLocationContacts.Any(i => i != null))
                {
                    var contact = location.ProviderLocationContacts.First();
                    queryParts.Add(o => o.ProviderLocationContacts.Any(i => (i.ContactType.Code == contact.ContactType.Code || contact.ContactType.Code == null) && (i.ContactPurpose.Code == contact.ContactPurpose.Code || contact.ContactPurpose.Code == null) && (i.Value == contact.Value || contact.Value == null)));
                }

                if (location.ProviderLocationClassifications.Any(i => i != null))
                {
                    var classification = location.ProviderLocationClassifications.First();
                    // All four Classification fields must match on one classification row, and a
                    // null field in the criterion matches anything.
                    queryParts.Add(o => o.ProviderLocationClassifications.Any(i => (i.Classification.Code == classification.Classification.Code || classification.Classification.Code == null) && (i.Classification.Description == classification.Classification.Description || classification.Classification.Description == null) && (i.Classification.DisplayName == classification.Classification.DisplayName || classification.Classification.DisplayName == null) && (i.Classification.Uri == classification.Classification.Uri || classification.Classification.Uri == null)));
                }

                var queryClause = queryParts.All();
                var retriveval = repository.List(queryClause);

                searchResult.AddRange(retriveval.Select(o => o.ProviderLocationId));
            }

            return searchResult.ToArray();
        }
        /// <summary>
        /// Builds organisation criteria by legal name, description, identifiers and names,
        /// following the same rules as the other searches.
        /// </summary>
        private int[] SearchOrganisation(ProviderOrganisation organisation)
        {
            if (organisation == null)
                return null;

            var searchResult = new List<int>();

            using (var repository = new ProviderOrganisationRepository(UserContext, OrganisationContext))
            {
                var queryParts = new List<Expression<Func<ProviderOrganisation, bool>>>();

                if (!String.IsNullOrEmpty(organisation.LegalName))
                    queryParts.Add(i => i.LegalName == organisation.LegalName);

                if (!String.IsNullOrEmpty(organisation.OrganisationDescription))
                    queryParts.Add(i => i.OrganisationDescription == organisation.OrganisationDescription);

                if (organisation.ProviderOrganisationIdentifiers.Any(i => i != null))
                {
                    var id = organisation.ProviderOrganisationIdentifiers.First();
                    // An HPIO criterion is checked against the organisation's HPI-Os on the
                    // current network rather than against the identifier table.
                    if (id.ProviderIdentifierType.Code == Common.NationalProviderIdentifierType.HPIO.ToString())
                        queryParts.Add(o => o.ProviderOrganisationHpios.Any(i => (i.Value == id.Value || id.Value == null) && i.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId));
                    else
                        queryParts.Add(o => o.ProviderOrganisationIdentifiers.Any(i => (i.Value == id.Value || id.Value == null) && (i.ProviderIdentifierType.Code == id.ProviderIdentifierType.Code || id.ProviderIdentifierType.Code == null)));
                }

                if (organisation.ProviderOrganisationNames.Any(i => i != null))
                {
                    var name = organisation.ProviderOrganisationNames.First();

                    // The KnownAsType and the name value are separate parts, so they may be
                    // satisfied by different names of the organisation.
                    if (name.KnownAsType != null)
                        queryParts.Add(o => o.ProviderOrganisationNames.Any(i => i.KnownAsType.Code == name.KnownAsType.Code || name.KnownAsType.Code == null));

                    queryParts.Add(o => o.ProviderOrganisationNames.Any(i => i.Value == name.Value || name.Value == null));
                }

                var queryClause = queryParts.All();
                var retriveval = repository.List(queryClause);

                searchResult.AddRange(retriveval.Select(o => o.ProviderOrganisationId));
            }

            return searchResult.ToArray();
        }
        /// <summary>
        /// Only link identifiers can be searched. A link criterion without identifiers returns null
        /// and does not filter.
        /// </summary>
        private int[] SearchLink(ProviderLink linkCriteria)
        {
            if (linkCriteria == null || linkCriteria.ProviderLinkIdentifiers.IsNullOrEmpty())
                return null;

            var searchResult = new List<int>();

            using (var repository = new ProviderLinkRepository(UserContext))
            {
                var queryParts = new List<Expression<Func<ProviderLink, bool>>>();

                if (linkCriteria.ProviderLinkIdentifiers.Any(i => i != null))
                {
                    var link = linkCriteria.ProviderLinkIdentifiers.First();
                    queryParts.Add(o => o.ProviderLinkIdentifiers.Any(i => (i.Value == link.Value || link.Value == null) && (i.ProviderIdentifierType.Code == link.ProviderIdentifierType.Code || link.ProviderIdentifierType.Code == null)));
                }

                var queryClause = queryParts.All();
                var retriveval = repository.List(queryClause);

                searchResult.AddRange(retriveval.Select(o => o.ProviderLinkId));
            }

            return searchResult.ToArray();
        }

        /// <summary>
        /// Enforces the parent chain Individual, Link, Location, Organisation. Child kinds such as
        /// IndividualName or LocationAddress are not checked here; they only take effect when their
        /// parent is requested.
        /// </summary>
        private bool ValidateEntities(List<HIPS.P2P.Common.Entity> entities)
        {
            if (entities.Contains(Common.Entity.Organisation))
                return entities.Contains(Common.Entity.Location) && entities.Contains(Common.Entity.Link) && entities.Contains(Common.Entity.Individual);
            else if (entities.Contains(Common.Entity.Location))
                return entities.Contains(Common.Entity.Link) && entities.Contains(Common.Entity.Individual);
            else if (entities.Contains(Common.Entity.Link))
                return entities.Contains(Common.Entity.Individual);

            return true;
        }

        /// <summary>
        /// Returns how the stripped pattern should be compared. For example, "*smith*" gives
        /// Contains "smith", "smith*" gives StartsWith, "*smith" gives EndsWith, and "smith" gives
        /// Equals. Null, empty or "*" set the pattern to null and give None.
        /// </summary>
        private StringOperation RemoveWildcards(ref string pattern)
        {
            if (String.IsNullOrEmpty(pattern) || pattern == WILDCARD)
            {
                pattern = null;
                return StringOperation.None;
            }

            // Both flags are read from the original pattern. For example, "**" strips to "*" and
            // then to "", giving Contains "", which matches any FullName that is not null.
            bool start = pattern.StartsWith(WILDCARD), end = pattern.EndsWith(WILDCARD);

            if (start)
                pattern = pattern.Substring(WILDCARD.Length);
            if (end)
                pattern = pattern.Substring(0, pattern.Length - WILDCARD.Length);
            // A "*" left after stripping is refused; for example, "sm*th" throws
            // ArgumentException.
            if (pattern.Contains(WILDCARD))
                throw new ArgumentException("Wildcards not allowed in middle of search pattern", "pattern");

            if (start && end)
                return StringOperation.Contains;
            if (start && !end)
                return StringOperation.EndsWith;
            if (!start && end)
                return StringOperation.StartsWith;
            else
                return StringOperation.Equals;
        }

        /// <summary>
        /// The only wildcard recognised, at the start or end of a FullName pattern.
        /// </summary>
        private const string WILDCARD = "*";

        /// <summary>
        /// None tells SearchIndividual to add no FullName part; the other values pick the string
        /// comparison used in the query.
        /// </summary>
        private enum StringOperation
        {
            None,
            Contains,
            StartsWith,
            EndsWith,
            Equals
        }
        #endregion
        #endregion
    }
}
