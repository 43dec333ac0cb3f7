/*
 * Stores and queries ProviderIndividualAlias entities with behaviour inherited unchanged from
 * GenericDataRepository, on a context created for the user or on one the caller shares.
 */
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Model;

namespace HIPS.P2P.Data.DataAccess.Repository
{
    public class ProviderIndividualNameRepository : GenericDataRepository<ProviderIndividualAlias>
    {
        public ProviderIndividualNameRepository(UserBase userContext, bool autoSave = true) : base(userContext, autoSave)
        {
        }

        public ProviderIndividualNameRepository(UserBase userContext, bool autoSave, DirectoryDbContext dbContext) : base(userContext, autoSave, dbContext)
        {
        }
    }
}
