/*
 * Reads ProviderOrganisation entities through the generic repository and scopes results to the
 * network of the accessing organisation supplied at construction. The Get override first runs the
 * base query, then replaces the loaded HPIO collection with only the entries whose network id
 * matches that organisation's. GetForSynchronisation queries DbSet untracked instead, eager-loads
 * every related collection needed for change history (including nested location collections), and
 * matches on an identifier value and type without any network filtering. Because it uses
 * SingleOrDefault, it returns null when nothing matches and throws if more than one organisation
 * holds that identifier.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;

namespace HIPS.P2P.Data.DataAccess.Repository
{
    public class ProviderOrganisationRepository : GenericDataRepository<ProviderOrganisation>
    {
        /// <summary>
        /// Get reads the network id from this context whenever a result has HPIOs, so the context
        /// must be non-null for those calls.
        /// </summary>
        public ProviderOrganisationRepository(UserBase userContext, AccessingOrganisation organisationContext, Boolean autoSave = true)
            : base(userContext, autoSave)
        {
            OrganisationContext = organisationContext;
        }

        /// <summary>
        /// Same as above, but hands the given DirectoryDbContext to the base constructor.
        /// </summary>
        public ProviderOrganisationRepository(UserBase userContext, AccessingOrganisation organisationContext, Boolean autoSave, Model.DirectoryDbContext dbContext)
            : base(userContext, autoSave, dbContext)
        {
            OrganisationContext = organisationContext;
        }

        /// <summary>
        /// Set only by the constructors and read only by Get.
        /// </summary>
        private AccessingOrganisation OrganisationContext
        {
            get;
            set;
        }

        /// <summary>
        /// Get a ProviderOrganisation matching the filter, limited to the ProviderOrganisationHpios of the AccessingOrganisation's network
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="navigationProperties"></param>
        /// <returns></returns>
        public override ProviderOrganisation Get(Expression<Func<ProviderOrganisation, Boolean>> filter, params Expression<Func<ProviderOrganisation, Object>>[] navigationProperties)
        {
            ProviderOrganisation result = base.Get(filter, navigationProperties); /* Get the default ProviderOrganisation object */
            // A null result is returned as is, and a null or empty HPIO collection is left
            // untouched; for HPIOs in networks 1, 2 and 1 with a context network of 1, two remain.
            if ((result != null) && (result.ProviderOrganisationHpios != null) && (result.ProviderOrganisationHpios.Count > 0))
            {
                /* Filter the list of ProviderOrganisationHpios to only include those for the AccessingOrganisation's network */
                result.ProviderOrganisationHpios = result.ProviderOrganisationHpios.Where(poh => (poh.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId)).ToList();
            }

            // May be null when the base query finds no match.
            return result;
        }

        /// <summary>
        /// Get the specified ProviderOrganisation for synchronisation
        /// </summary>
        /// <param name="identifierValue"></param>
        /// <param name="identifierTypeId"></param>
        /// <returns></returns>
        public ProviderOrganisation GetForSynchronisation(String identifierValue, Int32 identifierTypeId)
        {
            /* Retrive all records that apply to change history for the ProviderOrganisation */
            return DbSet.AsNoTracking()
                .Include(po => po.Changes)
                .Include(po => po.DocumentChannels)
                .Include(po => po.ProviderOrganisationHpios)
                .Include(po => po.ProviderOrganisationIdentifiers)
                .Include(po => po.ProviderOrganisationNames)
                .Include(po => po.ProviderLocations.Select(pl => pl.DocumentChannels))
                .Include(po => po.ProviderLocations.Select(pl => pl.ProviderLocationAddresses))
                .Include(po => po.ProviderLocations.Select(pl => pl.ProviderLocationClassifications))
                .Include(po => po.ProviderLocations.Select(pl => pl.ProviderLocationContacts))
                .Include(po => po.ProviderLocations.Select(pl => pl.ProviderLocationIdentifiers))
                .Include(po => po.SubscriptionMemberOrganisations)
                .SingleOrDefault(po => po.ProviderOrganisationIdentifiers.Any(poi => (poi.Value == identifierValue) && (poi.ProviderIdentifierTypeId == identifierTypeId)));
        }
    }
}
