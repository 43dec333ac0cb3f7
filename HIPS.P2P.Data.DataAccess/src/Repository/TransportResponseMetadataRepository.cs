/*
 * Gives TransportResponseMetadata a typed repository on top of GenericDataRepository, adding only
 * constructors that forward the user context, the autoSave flag and an optional
 * DirectoryDbContext.
 */
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Model;


namespace HIPS.P2P.Data.DataAccess.Repository
{
    public class TransportResponseMetadataRepository : GenericDataRepository<TransportResponseMetadata>
    {
        #region Contructors
        public TransportResponseMetadataRepository(UserBase userContext, bool autoSave = true) : base(userContext, autoSave)
        {

        }

        /// <summary>
        /// This overload lets a caller supply the context.
        /// </summary>
        public TransportResponseMetadataRepository(UserBase userContext, bool autoSave, DirectoryDbContext dbContext) : base(userContext, autoSave, dbContext)
        {

        }
        #endregion

    }
}
