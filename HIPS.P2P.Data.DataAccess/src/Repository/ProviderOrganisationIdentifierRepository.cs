/*
 * Stores and queries ProviderOrganisationIdentifier entities with behaviour inherited unchanged
 * from GenericDataRepository, either on a context created for the user or on one the caller
 * shares.
 */
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Model;

namespace HIPS.P2P.Data.DataAccess.Repository
{
    public class ProviderOrganisationIdentifierRepository : GenericDataRepository<ProviderOrganisationIdentifier>
    {
        public ProviderOrganisationIdentifierRepository(UserBase userContext, bool autoSave = true) : base(userContext, autoSave)
        {
        }

        public ProviderOrganisationIdentifierRepository(UserBase userContext, bool autoSave, DirectoryDbContext dbContext) : base(userContext, autoSave, dbContext)
        {
        }
    }
}
