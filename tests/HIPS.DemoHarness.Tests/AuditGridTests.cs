using System.Windows.Forms;
using Xunit;

namespace HIPS.DemoHarness.Tests
{
    /// <summary>
    /// The audit grids: a click on a Request or Response cell shows that cell's message; a click on a column header
    /// shows none.
    /// </summary>
    public class AuditGridTests
    {
        [Fact]
        public void AClickOnTheRequestHeaderOfAnEmptyAuditGridShowsNothing()
        {
            using (var form = Window.Form())
            {
                var grid = Window.Control<DataGridView>(form, "UploadPcehrAuditGridView");
                grid.DataSource = null;
                grid.Columns.Clear();
                grid.Columns.Add("Request", "Request");

                Assert.Null(Record.Exception(() => Window.Call(form, "UploadPcehrAuditGridView_CellClick", grid, new DataGridViewCellEventArgs(0, -1))));
            }
        }
    }
}
