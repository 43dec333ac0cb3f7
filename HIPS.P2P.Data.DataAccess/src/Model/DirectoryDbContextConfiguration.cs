using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.SqlServer;

namespace HIPS.P2P.Data.DataAccess.Model
{
    /// <summary>
    /// Entity Framework configuration that binds the directory context to SQL Server without any
    /// database initialiser.
    /// </summary>
    public class DirectoryDbContextConfiguration : DbConfiguration
    {
        public DirectoryDbContextConfiguration()
        {
            // This call is to ensure that Code-First Entity Framework doesn't attempt to initialise the actual db
            SetDatabaseInitializer<DirectoryDbContext>(null);

            // Registers the SQL Server provider in code, so the provider does not need to be set
            // in the config file.
            SetProviderServices(
                providerInvariantName: "System.Data.SqlClient",
                provider: SqlProviderServices.Instance);
        }
    }
}
