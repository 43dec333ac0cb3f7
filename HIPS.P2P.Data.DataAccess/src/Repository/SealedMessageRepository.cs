/*
 * Fetches sealed messages that match a caller's filter, along with the related rows needed to read
 * them. QueryMessage loads lookup and provider tables into the shared DirectoryDbContext, then
 * runs the filtered query with eager includes. It then loads the messages' organisations and all
 * individuals, so Entity Framework can attach the tracked rows to the returned messages'
 * navigation properties.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Model;

namespace HIPS.P2P.Data.DataAccess.Repository
{
    public class SealedMessageRepository : GenericDataRepository<SealedMessage>
    {
        #region Contructors
        public SealedMessageRepository(UserBase userContext, bool autoSave = true) : base(userContext, autoSave)
        {

        }

        public SealedMessageRepository(UserBase userContext, bool autoSave, DirectoryDbContext dbContext) : base(userContext, autoSave, dbContext)
        {

        }
        #endregion


        public List<SealedMessage> QueryMessage(Expression<Func<SealedMessage, bool>> predicate)
        {
            // Each Load only brings rows into the context. The returned messages reach these rows
            // through relationship fix-up, not through the result list.
            DbContext.Sexes.Load();
            DbContext.Delegates.Load();
            DbContext.DocumentTypes.Load();
            DbContext.PayloadSchemes.Include(ps => ps.PayloadPackaging).Load();
            DbContext.ProviderIdentifierTypes.Load();
            DbContext.ReferenceItems.Load();
            DbContext.ProviderOrganisations.Load();
            DbContext.ProviderIndividuals.Load();
            DbContext.ProviderIndividualIdentifiers.Load();

            // Where runs before the Includes, so the filter becomes part of the SQL. The nested
            // Select include also pulls each transport response's metadata.
            var messages = DbSet.Where(predicate)
                .Include(m => m.InteractionRecord.ServiceInterface)
                .Include(m => m.MessagePayload)
                .Include(m => m.SealedMessageMetadatas)
                .Include(m => m.TransportResponses.Select(tr => tr.TransportResponseMetadatas))
                .ToList();
                

            // Union drops duplicates, so messages sent 1→2 and 1→3 give the ids {1, 2, 3}. With no
            // messages the set is empty and the next query loads nothing.
            var organisationIds = messages.Select(m => m.MessagePayload.SenderOrganisationId).Union(messages.Select(m => m.MessagePayload.ReceiverOrganisationId));

            DbContext.ProviderOrganisations
                .Join(DbContext.ProviderOrganisationIdentifiers,
                    organisation => organisation.ProviderOrganisationId,
                    identifier => identifier.ProviderOrganisationId,
                    (organisation, identifier) => new {organisation, identifier})
                .Where(join => organisationIds.Contains(join.organisation.ProviderOrganisationId))
                .Select(join => new {join.organisation, join.identifier})
                .Load();

            // This query has no filter and uses inner joins. It loads every individual that has at
            // least one identifier and one name, with one row per identifier-name pair.
            DbContext.ProviderIndividuals
             .Join(DbContext.ProviderIndividualIdentifiers,
                 individual => individual.ProviderIndividualId,
                 identifier => identifier.ProviderIndividualId,
                 (individual, identifier) => new { individual, identifier })
             .Join(DbContext.ProviderIndividualNames,
                join => join.individual.ProviderIndividualId,
                individualName => individualName.ProviderIndividualId,
                (join, individualName) => new { join.individual, join.identifier, individualName })
             .Load();

            return messages;
        }
    }
}
