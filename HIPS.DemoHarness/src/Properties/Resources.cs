using System.IO;

namespace HIPS.DemoHarness.Properties
{
    /// <summary>
    /// The SQL scripts of the SMD readiness report, embedded in the assembly (Properties/Sql), for
    /// the SQL Server stand-in of the P2P data store. A script is a list of batches, each ended by
    /// a line "GO"; its lines end in CR LF, as the report splits the batches on "GO" and CR LF.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Gets the script that sets up the readiness functions on a server of the 2008 R2 kind:
        /// on the stand-in, the one script of both kinds.
        /// </summary>
        internal static string SmdReadiness2008R2
        {
            get { return Script("SmdReadiness"); }
        }

        /// <summary>
        /// Gets the script that sets up the readiness functions on a server of the 2012 kind: on
        /// the stand-in, the one script of both kinds.
        /// </summary>
        internal static string SmdReadiness2012
        {
            get { return Script("SmdReadiness"); }
        }

        /// <summary>
        /// Gets the script of the view of statistics by interaction record.
        /// </summary>
        internal static string StatsByInteractionRecord
        {
            get { return Script("StatsByInteractionRecord"); }
        }

        /// <summary>
        /// Gets the script of the view of statistics by document channel.
        /// </summary>
        internal static string StatsByDocumentChannel
        {
            get { return Script("StatsByDocumentChannel"); }
        }

        /// <summary>
        /// Gets the script of the view of statistics by state.
        /// </summary>
        internal static string StatsByState
        {
            get { return Script("StatsByState"); }
        }

        private static string Script(string name)
        {
            using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("HIPS.DemoHarness.Properties.Sql." + name + ".sql"))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd().Replace("\r\n", "\n").Replace("\n", "\r\n");
            }
        }
    }
}
