using System;
using System.Windows.Forms;

namespace HIPS.DemoHarness
{
    /// <summary>
    /// The start of the demo harness.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Shows the demo harness window until it is closed.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new DemoHarnessForm());
        }
    }
}
