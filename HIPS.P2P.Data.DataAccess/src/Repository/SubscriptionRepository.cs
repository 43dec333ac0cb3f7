/*
 * Stores and queries Subscription entities through GenericDataRepository, either on a context
 * created for the user or on one the caller passes in to share.
 */
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Model;

namespace HIPS.P2P.Data.DataAccess.Repository
{
    public class SubscriptionRepository : GenericDataRepository<Subscription>
    {
        public SubscriptionRepository(UserBase userContext, bool autoSave = true) : base(userContext, autoSave)
        {
        }

        public SubscriptionRepository(UserBase userContext, bool autoSave, DirectoryDbContext dbContext) : base(userContext, autoSave, dbContext)
        {
        }
    }
}
