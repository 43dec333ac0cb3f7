/*
 * Typed repository for ProviderLink, built on GenericDataRepository with the user context, the
 * autoSave flag and optionally a DirectoryDbContext passed through unchanged.
 */
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Model;


namespace HIPS.P2P.Data.DataAccess.Repository
{
    public class ProviderLinkRepository : GenericDataRepository<ProviderLink>
    {
        #region Contructors
        /// <summary>
        /// Leaving out autoSave makes it true.
        /// </summary>
        public ProviderLinkRepository(UserBase userContext, bool autoSave = true) : base(userContext, autoSave)
        {

        }

        public ProviderLinkRepository(UserBase userContext, bool autoSave, DirectoryDbContext dbContext) : base(userContext, autoSave, dbContext)
        {

        }
        #endregion

    }
}
