using System.ComponentModel;

namespace HIPS.DemoHarness.PcehrDataStoreDataSetTableAdapters
{
    /// <summary>
    /// The adapter of the code systems of the PCEHR data store, of which the harness sets only whether a fill
    /// empties the table first; no table of the set is filled from it.
    /// </summary>
    public class CodeSystemTableAdapter : Component
    {
        /// <summary>
        /// Gets or sets a value indicating whether the table is emptied before it is filled.
        /// </summary>
        public bool ClearBeforeFill { get; set; }
    }
}
