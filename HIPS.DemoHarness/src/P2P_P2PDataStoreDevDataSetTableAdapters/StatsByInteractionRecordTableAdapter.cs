using HIPS.DemoHarness.Properties;

namespace HIPS.DemoHarness.P2P_P2PDataStoreDevDataSetTableAdapters
{
    /// <summary>
    /// Reads the interaction records with the state of their payload encryption certificates (view p2p.StatsByInteractionRecord).
    /// </summary>
    public class StatsByInteractionRecordTableAdapter : TableAdapter<P2P_P2PDataStoreDevDataSet.StatsByInteractionRecordDataTable>
    {
        /// <summary>
        /// Makes the adapter on the P2P data store of the settings.
        /// </summary>
        public StatsByInteractionRecordTableAdapter()
            : base(Settings.Default.P2P_P2PDataStoreDevConnectionString,
                   "SELECT * FROM p2p.StatsByInteractionRecord")
        {
        }
    }
}
