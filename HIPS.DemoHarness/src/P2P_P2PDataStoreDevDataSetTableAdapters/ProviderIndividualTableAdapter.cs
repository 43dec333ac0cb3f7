using HIPS.DemoHarness.Properties;

namespace HIPS.DemoHarness.P2P_P2PDataStoreDevDataSetTableAdapters
{
    /// <summary>
    /// Reads the provider individuals of the directory, each with its full name and HPI-I.
    /// </summary>
    public class ProviderIndividualTableAdapter : TableAdapter<P2P_P2PDataStoreDevDataSet.ProviderIndividualDataTable>
    {
        /// <summary>
        /// Makes the adapter on the P2P data store of the settings.
        /// </summary>
        public ProviderIndividualTableAdapter()
            : base(Settings.Default.P2P_P2PDataStoreDevConnectionString,
                   "SELECT p.ProviderIndividualId, p.FullName AS Name, p.FamilyName, p.GivenName, i.Value AS Hpii " +
                   "FROM nhsd.ProviderIndividualWithFullName p LEFT JOIN nhsd.ProviderIndividualIdentifier i " +
                   "ON i.ProviderIndividualId = p.ProviderIndividualId AND i.ProviderIdentifierTypeId IN " +
                   "(SELECT t.ProviderIdentifierTypeId FROM nhsd.ProviderIdentifierType t WHERE t.Code = 'HPII') " +
                   "ORDER BY p.FamilyName, p.GivenName")
        {
        }
    }
}
