/*
 * Reads provider individuals on behalf of one accessing organisation, which is held from
 * construction. Get reuses the base List query and throws when the matches belong to more than one
 * distinct individual. It then narrows the returned individual's HPII associations to that
 * organisation's network. GetForSynchronisation skips that narrowing and loads one untracked
 * individual with its whole related graph, matched on identifier value and type.
 */
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Model;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace HIPS.P2P.Data.DataAccess.Repository
{
    public class ProviderIndividualRepository : GenericDataRepository<ProviderIndividual>
    {
        public ProviderIndividualRepository(UserBase userContext, AccessingOrganisation organisationContext, bool autoSave = true)
            : base(userContext, autoSave)
        {
            this.OrganisationContext = organisationContext;
        }
        public ProviderIndividualRepository(UserBase userContext, AccessingOrganisation organisationContext, bool autoSave, DirectoryDbContext dbContext)
            : base(userContext, autoSave, dbContext)
        {
            this.OrganisationContext = organisationContext;
        }

        /// <summary>
        /// Used only by Get to choose which HPII associations a caller may see. Each constructor
        /// sets it once.
        /// </summary>
        private AccessingOrganisation OrganisationContext { get; set; }

        public override ProviderIndividual Get(Expression<Func<ProviderIndividual, bool>> filter,
                                               params Expression<Func<ProviderIndividual, object>>[] navigationProperties)
        {
            // Loads every match with the requested navigation properties, so the duplicate check
            // below can inspect all rows.
            var piList = List(filter, navigationProperties);
            // There should never be more than one provider individual with the same identifier value.
            if (piList.Count > 1)
            {
                // Several rows may be the same individual, so only distinct IDs count. Rows with
                // IDs 7 and 7 pass and the first row is used, while IDs 7 and 9 throw.
                if (piList.Select(pi => pi.ProviderIndividualId).Distinct().Count() > 1)
                {
                    throw new InvalidOperationException(
                        "More than one provider individual matches the filter. Check for duplicate identifier values.");
                }
            }
            // This is null when nothing matched, and the HPII step below then does nothing.
            var provIndiv = piList.FirstOrDefault();

            // Consumers should only see their own provider individual-HPII associations
            if (provIndiv != null && provIndiv.ProviderIndividualHpiis != null
                && provIndiv.ProviderIndividualHpiis.Count > 0)
            {
                // Replaces the collection with a new list that holds only the associations whose
                // network ID equals the organisation context's. A null or empty collection is left
                // as it is.
                provIndiv.ProviderIndividualHpiis = provIndiv.ProviderIndividualHpiis
                    .Where(pih => pih.AccessingOrganisationNetworkId ==
                                  this.OrganisationContext.AccessingOrganisationNetworkId).ToList();
            }
            
            return provIndiv;
        }

        /// <summary>
        /// Returns the untracked provider individual matching the specified identifier value and identifier type, with its related data.
        /// </summary>
        /// <param name="identifierValue"></param>
        /// <param name="identifierTypeId"></param>
        /// <returns></returns>
        public ProviderIndividual GetForSynchronisation(string identifierValue, int identifierTypeId)
        {
            // SingleOrDefault throws if two individuals share the identifier and returns null if
            // none does. The nested Include paths also pull each link's identifiers and its
            // location's and organisation's identifiers. HPIIs are not filtered by organisation
            // here.
            ProviderIndividual providerIndividual = this.DbSet.AsNoTracking()
                .Include(po => po.Changes)
                .Include(po => po.ProviderIndividualContacts)
                .Include(po => po.ProviderIndividualHpiis)
                .Include(po => po.ProviderIndividualIdentifiers)
                .Include(po => po.ProviderIndividualNames)
                .Include(po => po.ProviderLinks.Select(pl => pl.ProviderLinkIdentifiers))
                .Include(po => po.ProviderLinks.Select(pl => pl.ProviderLocation.ProviderLocationIdentifiers))
                .Include(po => po.ProviderLinks.Select(pl => pl.ProviderLocation.ProviderOrganisation.ProviderOrganisationIdentifiers))
                .Include(po => po.ProviderOccupations)
                .Include(po => po.SubscriptionMemberIndividuals)
                .SingleOrDefault(po => po.ProviderIndividualIdentifiers.Any(
                    poi => poi.Value == identifierValue && poi.ProviderIdentifierTypeId == identifierTypeId));

            return providerIndividual;
        }
    }
}
