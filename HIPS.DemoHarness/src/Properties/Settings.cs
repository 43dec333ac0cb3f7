using System.Configuration;

namespace HIPS.DemoHarness.Properties
{
    /// <summary>
    /// The settings of the demo harness: the connection strings of the two data stores its typed
    /// data sets read, kept in the application configuration under
    /// "HIPS.DemoHarness.Properties.Settings.&lt;name&gt;".
    /// </summary>
    internal sealed class Settings
    {
        private static readonly Settings defaultInstance = new Settings();

        /// <summary>
        /// Gets the settings.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Gets the connection string of the PCEHR data store.
        /// </summary>
        public string PcehrDataStoreConnectionString
        {
            get { return ConnectionString("PcehrDataStoreConnectionString"); }
        }

        /// <summary>
        /// Gets the connection string of the P2P data store.
        /// </summary>
        public string P2P_P2PDataStoreDevConnectionString
        {
            get { return ConnectionString("P2P_P2PDataStoreDevConnectionString"); }
        }

        private static string ConnectionString(string name)
        {
            return ConfigurationManager.ConnectionStrings["HIPS.DemoHarness.Properties.Settings." + name].ConnectionString;
        }
    }
}
