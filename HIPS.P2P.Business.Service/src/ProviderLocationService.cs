/*
 * Manages the local identifiers attached to provider locations, meaning those whose type has no
 * reference item, which marks a national type. Listing returns locations that carry at least one
 * identifier of a type other than NHSDS, with each identifier's status and type loaded. Adding and
 * removing a local identifier both begin by finding a stored national identifier by type code and
 * value, then check the request against that identifier's location. Validation failures, and
 * errors from the guarded add or remove steps, surface as ProviderLocationIdentifierException.
 * Each call opens its own repositories and disposes them before returning.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

using HIPS.P2P.Common.Exception;
using HIPS.P2P.Common.Extensions;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Repository;

#endregion

namespace HIPS.P2P.Business.Service
{
    public class ProviderLocationService : BusinessServiceBase
    {

        public ProviderLocationService(UserBase userContext)
            : base(userContext)
        {
        }

        #region Public Methods

        public List<ProviderLocation> ListMappedLocations()
        {
            using (var repo = new ProviderLocationRepository(this.UserContext))
            {
                // The FirstOrDefault(...) != null test acts as "any identifier whose type is not
                // NHSDS". A location holding only NHSDS identifiers, or none at all, is left out.
                // The three includes bring back the identifiers plus each one's status and type
                // with every location.
                return repo.List(o => o.ProviderLocationIdentifiers.FirstOrDefault(identifier => identifier.ProviderIdentifierTypeId != (int)Common.NationalProviderIdentifierType.NHSDS) != null
                                      , o => o.ProviderLocationIdentifiers
                                      , o => o.ProviderLocationIdentifiers.Select(i => i.ProviderIdentifierStatus)
                                      , o => o.ProviderLocationIdentifiers.Select(i => i.ProviderIdentifierType));
            }
        }

        /// <summary>
        /// Adds a local identifier to the location that nationalIdentifier points at. Only
        /// ProviderIdentifierType.Code and Value are read from either identifier argument. The
        /// order matters: the national match must exist, locationName must equal that location's
        /// Name, and the local type must pass three checks before a row is added. That row links
        /// the matched ProviderLocationId, the resolved ProviderIdentifierTypeId and the local
        /// value.
        /// </summary>
        public void CreateLocalLocationIdentifier(ProviderLocationIdentifier localIdentifier, ProviderLocationIdentifier nationalIdentifier, string locationName)
        {
            using (var repo = new ProviderLocationIdentifierRepository(this.UserContext))
            {
                // The match is made on type code and value together. ProviderLocation is loaded
                // with it so the name check below can read Name.
                ProviderLocationIdentifier providerIdentifier = repo.Get(o => o.ProviderIdentifierType.Code == nationalIdentifier.ProviderIdentifierType.Code &&
                                                                              o.Value == nationalIdentifier.Value,
                                                                              o => o.ProviderIdentifierType,
                                                                              o => o.ProviderLocation);

                // These two checks sit outside the try, so their exceptions reach the caller as
                // thrown rather than rewrapped.
                if (providerIdentifier == null)
                    throw new ProviderLocationIdentifierException("The specified national identifier does not exist");

                // C# string inequality is ordinal and case-sensitive. A stored name "Ward A"
                // therefore rejects a locationName of "ward a".
                if (providerIdentifier.ProviderLocation.Name != locationName)
                    throw new ProviderLocationIdentifierException("Validation failure on specified location name parameter");

                // Anything thrown in this block is replaced by a new
                // ProviderLocationIdentifierException that keeps only the message text. That
                // includes the three type checks and any failure from repo.Add.
                try
                {
                    using (var identifierRepo = new ProviderIdentifierTypeRepository(this.UserContext))
                    {
                        //check if the identifier type exists, otherwise throw an exception
                        ProviderIdentifierType type = identifierRepo.Get(o => o.Code == localIdentifier.ProviderIdentifierType.Code);

                        if (type == null)
                            throw new ProviderLocationIdentifierException("The Identifier Type that was supplied does not exist");

                        // The type must belong to location entities. A type meant for another
                        // provider entity kind is refused even if its code exists.
                        if (type.ProviderEntityTypeId != (int)Common.ProviderEntityType.Location)
                            throw new ProviderLocationIdentifierException("The identifier type that was supplied is not used for locations");

                        // A type tied to a reference item is national, and only local types may be
                        // added here. The add below runs only after all three checks pass.
                        if (type.IdentifierTypeReferenceItemId.HasValue)
                            throw new ProviderLocationIdentifierException("The identifier type that was supplied is a national identifier type");

                        //Add Local Location
                        repo.Add(new ProviderLocationIdentifier()
                        {
                            ProviderLocationId = providerIdentifier.ProviderLocationId,
                            ProviderIdentifierTypeId = type.ProviderIdentifierTypeId,
                            Value = localIdentifier.Value
                        });
                    }

                }
                catch (Exception ex)
                {
                    throw new ProviderLocationIdentifierException(ex.Message);
                }
            }
        }

        /// <summary>
        /// Removes a local identifier only when it and the given national identifier both exist and
        /// resolve to the same ProviderLocationId. Both are looked up by type code and value in the
        /// same repository. Every check runs before anything is removed.
        /// </summary>
        public void DeleteLocalLocation(ProviderLocationIdentifier localIdentifier, ProviderLocationIdentifier nationalIdentifier)
        {
            using (var repo = new ProviderLocationIdentifierRepository(this.UserContext))
            {
                //Find the given national location identifier
                ProviderLocationIdentifier providerNationalIdentifier = repo.Get(o => o.ProviderIdentifierType.Code == nationalIdentifier.ProviderIdentifierType.Code &&
                                                                                      o.Value == nationalIdentifier.Value,
                                                                                      o => o.ProviderIdentifierType,
                                                                                      o => o.ProviderLocation);

                // The national identifier serves only to confirm which location the caller means;
                // it is never changed.
                if (providerNationalIdentifier == null)
                    throw new ProviderLocationIdentifierException("The specified national identifier parameter does not exist");

                //Find the Local Identifier
                ProviderLocationIdentifier providerLocalIdentifier = repo.Get(o => o.ProviderIdentifierType.Code == localIdentifier.ProviderIdentifierType.Code &&
                                                                              o.Value == localIdentifier.Value,
                                                                              o => o.ProviderIdentifierType);

                // This lookup spans all locations by type code and value. The location check
                // further down is what ties the local identifier to the national one's location.
                if (providerLocalIdentifier == null)
                    throw new ProviderLocationIdentifierException("The specified local identifier does not exist");

                // A type linked to a reference item counts as national; only local identifiers may be removed.
                if (providerLocalIdentifier.ProviderIdentifierType.IdentifierTypeReferenceItemId.HasValue)
                    throw new ProviderLocationIdentifierException("The specified local identifier is of a national identifier type");

                //Make sure they are for the same location
                if (providerNationalIdentifier.ProviderLocationId != providerLocalIdentifier.ProviderLocationId)
                    throw new ProviderLocationIdentifierException("The given national and local identifiers do not identify the same provider location.");

                // Only the removal is guarded. A failure there is rethrown as
                // ProviderLocationIdentifierException carrying the original message alone.
                try
                {
                    //Remove LocalIdentifier from ProviderLocation
                    repo.Remove(providerLocalIdentifier);
                }
                catch (Exception ex)
                {
                    throw new ProviderLocationIdentifierException(ex.Message);
                }
            }
        }

        #endregion

    }
}
