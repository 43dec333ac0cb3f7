using HIPS.DemoHarness.Properties;

namespace HIPS.DemoHarness.P2P_P2PDataStoreDevDataSetTableAdapters
{
    /// <summary>
    /// Reads the provider organisations of the directory, each with its HPI-O.
    /// </summary>
    public class ProviderOrganisationTableAdapter : TableAdapter<P2P_P2PDataStoreDevDataSet.ProviderOrganisationDataTable>
    {
        /// <summary>
        /// Makes the adapter on the P2P data store of the settings.
        /// </summary>
        public ProviderOrganisationTableAdapter()
            : base(Settings.Default.P2P_P2PDataStoreDevConnectionString,
                   "SELECT o.ProviderOrganisationId, o.LegalName, o.OrganisationDescription, i.Value AS Hpio " +
                   "FROM nhsd.ProviderOrganisation o LEFT JOIN nhsd.ProviderOrganisationIdentifier i " +
                   "ON i.ProviderOrganisationId = o.ProviderOrganisationId AND i.ProviderIdentifierTypeId IN " +
                   "(SELECT t.ProviderIdentifierTypeId FROM nhsd.ProviderIdentifierType t WHERE t.Code = 'HPIO') " +
                   "ORDER BY o.LegalName")
        {
        }
    }
}
