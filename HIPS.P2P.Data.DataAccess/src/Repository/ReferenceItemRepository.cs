/*
 * Stores and queries ReferenceItem entities through GenericDataRepository; the constructor that
 * creates its own context switches off automatic change detection there, while a context passed in
 * keeps its own setting.
 */
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Model;

namespace HIPS.P2P.Data.DataAccess.Repository
{
    public class ReferenceItemRepository : GenericDataRepository<ReferenceItem>
    {
        public ReferenceItemRepository(UserBase userContext, bool autoSave = true) : base(userContext, autoSave)
        {
            DbContext.Configuration.AutoDetectChangesEnabled = false;
        }

        public ReferenceItemRepository(UserBase userContext, bool autoSave, DirectoryDbContext dbContext) : base(userContext, autoSave, dbContext)
        {
        }
    }
}
