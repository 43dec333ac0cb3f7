/*
 * Stores and queries ReferenceProfile entities through GenericDataRepository, either on a context
 * created for the user or on one the caller passes in to share.
 */
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Model;

namespace HIPS.P2P.Data.DataAccess.Repository
{
    public class ReferenceProfileRepository : GenericDataRepository<ReferenceProfile>
    {
        public ReferenceProfileRepository(UserBase userContext, bool autoSave = true) : base(userContext, autoSave)
        {
        }

        public ReferenceProfileRepository(UserBase userContext, bool autoSave, DirectoryDbContext dbContext) : base(userContext, autoSave, dbContext)
        {
        }
    }
}
