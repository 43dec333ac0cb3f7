/*
 * Stores and queries ResourceAudit entities through GenericDataRepository, either on a context
 * created for the user or on one the caller passes in to share.
 */
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Model;

namespace HIPS.P2P.Data.DataAccess.Repository
{
    public class ResourceAuditRepository : GenericDataRepository<ResourceAudit>
    {
        public ResourceAuditRepository(UserBase userContext, bool autoSave = true) : base(userContext, autoSave)
        {
        }

        public ResourceAuditRepository(UserBase userContext, bool autoSave, DirectoryDbContext dbContext) : base(userContext, autoSave, dbContext)
        {
        }
    }
}
