/*
 * Gives access to payload scheme records through the generic data repository with no added logic.
 * Both constructors hand the user context, the save flag and, optionally, a given database context
 * to the base.
 */
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Model;

namespace HIPS.P2P.Data.DataAccess.Repository
{
    public class PayloadSchemeRepository : GenericDataRepository<PayloadScheme>
    {
        public PayloadSchemeRepository(UserBase userContext, bool autoSave = true)
            : base(userContext, autoSave)
        {
        }
        public PayloadSchemeRepository(UserBase userContext, bool autoSave, DirectoryDbContext dbContext)
            : base(userContext, autoSave, dbContext)
        {
        }
    }
}
