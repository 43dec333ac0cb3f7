using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using HIPS.DemoHarness.Helpers;
using OfficeOpenXml;
using Xunit;

namespace HIPS.DemoHarness.Tests
{
    /// <summary>
    /// The SMD readiness report of the Provider Search tab, made from the P2P data store through the SQL Server
    /// stand-in of the running back end (start-backend.sh).
    /// </summary>
    [Collection("Backend")]
    public class ReadinessReportTests
    {
        [Fact]
        public async Task TheReportHasASheetOfEachStatistic()
        {
            Window.EnsureDisplay();
            // The report's awaits go on in the thread pool: the test runs no message loop for a window's context.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            var started = DateTime.Now.AddSeconds(-1);
            var status = new RichTextBox();
            await new SmdReadiness(status).Display();

            var report = new DirectoryInfo(Environment.CurrentDirectory).GetFiles("SmdReadiness*.xlsx").Single(f => f.LastWriteTime >= started);
            try
            {
                Assert.Contains("Creating report spreadsheet.", status.Text);
                using (var package = new ExcelPackage(report))
                {
                    Assert.Equal(new[] { "StatsByState", "StatsByDocumentChannel", "StatsByInteractionRecord" }, package.Workbook.Worksheets.Select(w => w.Name));
                    Assert.All(package.Workbook.Worksheets, w => Assert.True(w.Cells[1, 1].Value != null && w.Cells[1, 1].Style.Font.Bold));
                }
            }
            finally
            {
                report.Delete();
            }
        }
    }
}
