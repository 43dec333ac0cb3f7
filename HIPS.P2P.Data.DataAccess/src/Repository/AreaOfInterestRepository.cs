/*
 * Adds an AreaOfInterest with its link rows while treating the states, suburbs, services and
 * provider identifier types they refer to as already stored, so those referenced rows are not
 * inserted; every other operation is the one inherited from GenericDataRepository.
 */
using System.Data.Entity;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Model;

namespace HIPS.P2P.Data.DataAccess.Repository
{
    public class AreaOfInterestRepository : GenericDataRepository<AreaOfInterest>
    {
        public AreaOfInterestRepository(UserBase userContext, bool autoSave = true) : base(userContext, autoSave)
        {
        }

        public AreaOfInterestRepository(UserBase userContext, bool autoSave, DirectoryDbContext dbContext)
            : base(userContext, autoSave, dbContext)
        {
        }

        /// <summary>
        /// DbSet.Add marks every untracked object in the graph as added, so each referenced object
        /// is switched to unchanged after Add, which is what attaches it, and before Save, which
        /// writes the final states. The three link collections must not be null, or their loops
        /// throw.
        /// </summary>
        public override void Add(AreaOfInterest item)
        {
            DbSet.Add(item);

            foreach (var aogo in item.AreaOfInterestGeographicalAreas)
            {
                if (null != aogo.State)
                {
                    DbContext.Entry(aogo.State).State = EntityState.Unchanged;
                }

                if (null != aogo.Suburb)
                {
                    DbContext.Entry(aogo.Suburb).State = EntityState.Unchanged;
                }
            }
            foreach (var aos in item.AreaOfInterestServices)
            {
                if (null != aos.Service)
                {
                    DbContext.Entry(aos.Service).State = EntityState.Unchanged;                    
                }
            }
            foreach (var aopi in item.AreaOfInterestProviderIdentifiers)
            {
                if (null != aopi.ProviderIdentifierType)
                {
                    DbContext.Entry(aopi.ProviderIdentifierType).State = EntityState.Unchanged;
                    
                }
            }
            // With AutoSave off, the states stay as set here until the caller calls Save.
            if (AutoSave)
            {
                Save();
            }
        }
    }
}
