/*
 * Builds an SMD readiness spreadsheet from three database statistics queries and opens it. Display
 * first asks IsSetup whether the required functions and views exist and, if not, runs Setup, which
 * picks a script for the server version and then runs the three view scripts through Execute. It
 * then loads each statistics table on a background task through table adapters driven by
 * reflection, writes one worksheet per table with CreateDocument, and launches the file. Progress
 * messages and any exception chain go to the shared status text box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HIPS.DemoHarness.Properties;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Threading.Tasks;
using System.Reflection;
using System.ComponentModel;


namespace HIPS.DemoHarness.Helpers
{
    public class SmdReadiness
    {
        /// <summary>
        /// Receives every progress line and error message, so its owner must keep it alive while
        /// Display runs.
        /// </summary>
        private RichTextBox StatusTextBox;
        private string ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["HIPS.DemoHarness.Properties.Settings.P2P_P2PDataStoreDevConnectionString"].ToString();

        public SmdReadiness(RichTextBox statusTextBox)
        {
            StatusTextBox = statusTextBox;
        }

        public async Task Display()
        {
            try
            {
                StatusTextBox.Clear();
                
                // Setup runs only when at least one of the six objects checked by IsSetup is
                // missing, so repeat runs skip the scripts.
                if (!IsSetup())
                {
                    StatusTextBox.AppendText("Setting up assemblies, functions and views.\r\n");
                    Setup();
                    StatusTextBox.AppendText("Setup complete.\r\n");
                }
                else
                {
                    StatusTextBox.AppendText("Assemblies, functions and views already set up.\r\n");
                }

                // The timestamp makes each run write a new workbook, so an earlier report that is
                // still open does not block this one.
                string timestamp = DateTime.Now.ToString("yyyyMMdd-HHmmss");
                string filename = string.Format("SmdReadiness{0}.xlsx", timestamp);

                StatusTextBox.AppendText("Collecting statistics by interaction record.\r\n");
                var statsByInteractionRecordData = await GetDataAsync<P2P_P2PDataStoreDevDataSetTableAdapters.StatsByInteractionRecordTableAdapter>();
                StatusTextBox.AppendText("Collecting statistics by state.\r\n");
                var statsByStateData = await GetDataAsync<P2P_P2PDataStoreDevDataSetTableAdapters.StatsByStateTableAdapter>();
                StatusTextBox.AppendText("Collecting statistics by document channel.\r\n");
                var statsByDocumentChannelData = await GetDataAsync<P2P_P2PDataStoreDevDataSetTableAdapters.StatsByDocumentChannelTableAdapter>();
                StatusTextBox.AppendText("Creating report spreadsheet.\r\n");
                // The list order fixes the worksheet order: state, then document channel, then
                // interaction record.
                await CreateDocumentAsync(filename, new List<DataTable> { statsByStateData, statsByDocumentChannelData, statsByInteractionRecordData });
                StatusTextBox.AppendText("Displaying report spreadsheet.\r\n");
                // The relative file name resolves against the current directory, and the file is
                // passed to the shell, which opens it in the application associated with .xlsx.
                Process.Start(filename);
                StatusTextBox.AppendText("Done.");
            }
            catch (Exception ex)
            {
                // Any failure from setup, querying or file creation ends the run here, after the
                // messages already written.
                DisplayException(ex, "  ");
            }
        }

        /// <summary>
        /// Runs GetData on a thread-pool task so the caller can await it.
        /// </summary>
        public Task<DataTable> GetDataAsync<T>() where T : Component
        {
            return Task.Factory.StartNew(() =>
            {
                return GetData<T>();
            });
        }

        public DataTable GetData<T>() where T : Component
        {
            // Needs a public parameterless constructor on T; the adapter is then driven only
            // through reflection.
            var tableAdapter = typeof (T).GetConstructor(Type.EmptyTypes).Invoke(new object[]{}) as Component;
            // CommandCollection is non-public on the adapter, so it is read with NonPublic |
            // Instance binding flags.
            PropertyInfo prop = typeof (T).GetProperty("CommandCollection", BindingFlags.NonPublic | BindingFlags.GetProperty | BindingFlags.Instance);
            var commands = prop.GetValue(tableAdapter, null) as SqlCommand[];
            foreach (SqlCommand command in commands)
            {
                // Every command gets a 300-second timeout before any query runs.
                command.CommandTimeout = 300;
            }
            var method = typeof (T).GetMethod("GetData");
            // Calls the adapter's public parameterless GetData method and casts its result to a
            // DataTable.
            var result = method.Invoke(tableAdapter, new object[]{}) as DataTable;
            return result;
        }

        /// <summary>
        /// Recurses through InnerException, adding two spaces of indent per level, so a two-level
        /// chain prints at two and then four spaces, type name in red and message in dark red.
        /// </summary>
        private void DisplayException(Exception ex, string indent = "  ")
        {
            StatusTextBox.AppendText(indent + ex.GetType().Name + "\r\n", Color.Red);
            StatusTextBox.AppendText(indent + ex.Message + "\r\n", Color.DarkRed);
            if (ex.InnerException != null)
                DisplayException(ex.InnerException, indent + "  ");
        }

        /// <summary>
        /// Applies the same reflection over CommandCollection as GetData, but to an existing
        /// adapter and with a caller-chosen timeout.
        /// </summary>
        public static void SetTimeout<T>(T tableAdapter, int newTimeout) where T : Component
        {
            PropertyInfo prop = typeof (T).GetProperty("CommandCollection", BindingFlags.NonPublic | BindingFlags.GetProperty | BindingFlags.Instance);
            var commands = prop.GetValue(tableAdapter, null) as SqlCommand[];
            foreach (SqlCommand command in commands)
            {
                command.CommandTimeout = newTimeout;
            }
        }

        private Task CreateDocumentAsync(string filename, List<DataTable> tables)
        {
            return Task.Factory.StartNew(() =>
            {
                CreateDocument(filename, tables);
            });
        }

        private void CreateDocument(string filename, List<DataTable> tables)
        {
            var fileInfo = new FileInfo(filename);
            using (var pkg = new ExcelPackage(fileInfo))
            {
                foreach (var table in tables)
                {
                    // Each worksheet takes its table's TableName, so the tables need distinct
                    // names.
                    var worksheet = pkg.Workbook.Worksheets.Add(table.TableName);
                    int row = 1;
                    int col = 1;
                    foreach (DataColumn column in table.Columns)
                    {
                        worksheet.Cells[row, col++].Value = column.ColumnName;
                    }
                    // Row 1 holds column names; data starts at row 2.
                    row = 2;
                    foreach (DataRow rowData in table.Rows)
                    {
                        col = 1;
                        foreach (var value in rowData.ItemArray)
                        {
                            worksheet.Cells[row, col++].Value = value;
                        }
                        row++;
                    }
                    // Covers the header and all data: with 3 rows and 4 columns this is A1:D4.
                    using (var rowRange = worksheet.Cells[1, 1, table.Rows.Count + 1, table.Columns.Count])
                    {
                        rowRange.AutoFilter = true;
                    }
                    using (var headerRange = worksheet.Cells[1, 1, 1, table.Columns.Count])
                    {
                        headerRange.Style.Font.Bold = true;
                        headerRange.Style.Fill.PatternType = ExcelFillStyle.Solid;
                        headerRange.Style.Fill.BackgroundColor.SetColor(Color.SeaGreen);
                        headerRange.Style.Font.Color.SetColor(Color.White);
                    }
                    // Columns auto-fit to content, with a minimum width of 10.
                    worksheet.Cells.AutoFitColumns(10);
                }
                pkg.Save();
            }
        }

        private void Setup()
        {
            var dbServerVersion = GetDatabaseServerVersion();

            string script;

            // Only these two server versions (2008 R2 and 2012, any build) have a matching script;
            // any other version stops setup with an exception.
            switch (dbServerVersion.Substring(0, 5))
            {
                case "10.50":
                    script = Resources.SmdReadiness2008R2;
                    break;
                case "11.00":
                    script = Resources.SmdReadiness2012;
                    break;
                default:
                    var message = "Unsupported database version: " + dbServerVersion;
                    throw new InvalidOperationException(message);
            }

            // The script's $(DatabaseName) placeholder is replaced with the database named in the
            // connection string.
            script = script.Replace("$(DatabaseName)", GetDatabaseName());
            try
            {
                Execute(script);
            }
            catch (Exception exception)
            {
                // The version script is the step that needs database admin rights, so its failure
                // adds this hint before rethrowing.
                StatusTextBox.AppendText("If you do not have admin permission on the database, please ask your admin " +
                                         "to run the setup scripts first." + "\r\n" + "\r\n", Color.Red);
                throw exception;
            }
            // The three statistics scripts run only after the version script succeeds.
            Execute(Resources.StatsByInteractionRecord);
            Execute(Resources.StatsByDocumentChannel);
            Execute(Resources.StatsByState);
        }

        private bool IsSetup()
        {
            // OBJECT_ID returns NULL for a missing object, and XOR with NULL yields NULL, so the
            // scalar is non-null only when all six objects exist.
            string funcId = Query(@"SELECT OBJECT_ID('dbo.ValidateCert')
                    ^ OBJECT_ID('dbo.ExtractHpioFromSubject')
                    ^ OBJECT_ID('dbo.ExtractCertificatePolicyOid')
                    ^ OBJECT_ID('p2p.StatsByDocumentChannel')
                    ^ OBJECT_ID('p2p.StatsByInteractionRecord')
                    ^ OBJECT_ID('p2p.StatsByState')");
            return funcId != null;
        }

        private string GetDatabaseServerVersion()
        {
            using (var cmd = new SqlCommand())
            {
                cmd.Connection = new SqlConnection(ConnectionString);
                cmd.Connection.Open();
                // ServerVersion is only available on an open connection, hence the Open call.
                return cmd.Connection.ServerVersion;
            }
        }

        private string GetDatabaseName()
        {
            using (var cmd = new SqlCommand())
            {
                cmd.Connection = new SqlConnection(ConnectionString);
                // Database is read without opening, so the name comes from the connection string.
                return cmd.Connection.Database;
            }
        }

        private string Query(string commandText)
        {
            using (var cmd = new SqlCommand())
            {
                cmd.Connection = new SqlConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.Connection.Open();
                cmd.CommandText = commandText;
                var result = cmd.ExecuteScalar();
                // Both an empty result set and a SQL NULL come back as null.
                if (result == null || result == DBNull.Value)
                    return null;
                return result.ToString();
            }
        }

        // executes T-SQL scripts seperated by GO
        private void Execute(string script)
        {
            // split each command out ignoring any empty ones
            string[] commands = script.Split(new string[] { "GO\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            // create a command object
            using (var cmd = new SqlCommand())
            {
                // All batches share one open connection and run in script order.
                cmd.Connection = new SqlConnection(ConnectionString);
                cmd.CommandType = CommandType.Text;
                cmd.Connection.Open();

                // execute each command
                foreach (string cmdString in commands)
                {
                    cmd.CommandText = cmdString;
                    cmd.ExecuteNonQuery();
                }
            }
        }

    }
}
