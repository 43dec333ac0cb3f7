using HIPS.DemoHarness.Properties;

namespace HIPS.DemoHarness.P2P_P2PDataStoreDevDataSetTableAdapters
{
    /// <summary>
    /// Reads the SMD readiness of the organisations by state (view p2p.StatsByState).
    /// </summary>
    public class StatsByStateTableAdapter : TableAdapter<P2P_P2PDataStoreDevDataSet.StatsByStateDataTable>
    {
        /// <summary>
        /// Makes the adapter on the P2P data store of the settings.
        /// </summary>
        public StatsByStateTableAdapter()
            : base(Settings.Default.P2P_P2PDataStoreDevConnectionString,
                   "SELECT * FROM p2p.StatsByState")
        {
        }
    }
}
