/*
 * Repository for SealedMessageMetadata entities; it declares nothing beyond two constructors that
 * pass the user context, the autoSave flag and any supplied DirectoryDbContext on to
 * GenericDataRepository.
 */
using System.Data.Entity;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Model;


namespace HIPS.P2P.Data.DataAccess.Repository
{
    public class SealedMessageMetadataRepository : GenericDataRepository<SealedMessageMetadata>
    {
        #region Contructors
        public SealedMessageMetadataRepository(UserBase userContext, bool autoSave = true) : base(userContext, autoSave)
        {

        }

        public SealedMessageMetadataRepository(UserBase userContext, bool autoSave, DirectoryDbContext dbContext) : base(userContext, autoSave, dbContext)
        {

        }
        #endregion

    }
}
