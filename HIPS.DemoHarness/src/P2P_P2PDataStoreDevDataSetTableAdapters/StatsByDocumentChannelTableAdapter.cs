using HIPS.DemoHarness.Properties;

namespace HIPS.DemoHarness.P2P_P2PDataStoreDevDataSetTableAdapters
{
    /// <summary>
    /// Reads the document channel preferences by document type and channel type (view p2p.StatsByDocumentChannel).
    /// </summary>
    public class StatsByDocumentChannelTableAdapter : TableAdapter<P2P_P2PDataStoreDevDataSet.StatsByDocumentChannelDataTable>
    {
        /// <summary>
        /// Makes the adapter on the P2P data store of the settings.
        /// </summary>
        public StatsByDocumentChannelTableAdapter()
            : base(Settings.Default.P2P_P2PDataStoreDevConnectionString,
                   "SELECT * FROM p2p.StatsByDocumentChannel")
        {
        }
    }
}
