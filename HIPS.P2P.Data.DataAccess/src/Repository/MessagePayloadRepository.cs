/*
 * Exposes the generic repository's data access for MessagePayload entities without adding
 * behaviour; both constructors pass the user context, the auto-save flag and, optionally, a given
 * DirectoryDbContext straight to the base.
 */
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;

namespace HIPS.P2P.Data.DataAccess.Repository
{
    public class MessagePayloadRepository : GenericDataRepository<MessagePayload>
    {
        public MessagePayloadRepository(UserBase userContext, bool autoSave = true) : base(userContext, autoSave)
        {
        }

        public MessagePayloadRepository(UserBase userContext, bool autoSave, HIPS.P2P.Data.DataAccess.Model.DirectoryDbContext dbContext)
            : base(userContext, autoSave, dbContext)
        {
        }
    }
}
