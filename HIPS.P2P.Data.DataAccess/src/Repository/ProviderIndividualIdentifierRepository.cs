/*
 * Repository for ProviderIndividualIdentifier rows; all behaviour comes from
 * GenericDataRepository, and both constructors only pass their arguments to the matching base
 * constructor.
 */
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Model;

namespace HIPS.P2P.Data.DataAccess.Repository
{
    public class ProviderIndividualIdentifierRepository : GenericDataRepository<ProviderIndividualIdentifier>
    {
        #region Contructors
        public ProviderIndividualIdentifierRepository(UserBase userContext, bool autoSave = true) : base(userContext, autoSave)
        {
        }

        /// <summary>
        /// Passing a DirectoryDbContext here lets callers choose the context that is handed to the
        /// base.
        /// </summary>
        public ProviderIndividualIdentifierRepository(UserBase userContext, bool autoSave, DirectoryDbContext dbContext) : base(userContext, autoSave, dbContext)
        {
        }
        #endregion
    }
}
