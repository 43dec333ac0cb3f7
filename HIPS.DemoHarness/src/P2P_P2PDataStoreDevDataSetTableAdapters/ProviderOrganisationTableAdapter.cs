using HIPS.DemoHarness.Properties;

namespace HIPS.DemoHarness.P2P_P2PDataStoreDevDataSetTableAdapters
{
    /// <summary>
    /// Reads the provider organisations of the directory, each with its HPI-O (kept by the directory synchronisation in p2p.ProviderOrganisationHpio).
    /// </summary>
    public class ProviderOrganisationTableAdapter : TableAdapter<P2P_P2PDataStoreDevDataSet.ProviderOrganisationDataTable>
    {
        /// <summary>
        /// Makes the adapter on the P2P data store of the settings.
        /// </summary>
        public ProviderOrganisationTableAdapter()
            : base(Settings.Default.P2P_P2PDataStoreDevConnectionString,
                   "SELECT o.ProviderOrganisationId, o.LegalName, o.OrganisationDescription, " +
                   "(SELECT MIN(h.Value) FROM p2p.ProviderOrganisationHpio h WHERE h.ProviderOrganisationId = o.ProviderOrganisationId) AS Hpio " +
                   "FROM nhsd.ProviderOrganisation o ORDER BY o.LegalName")
        {
        }
    }
}
