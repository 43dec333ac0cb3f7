/*
 * Binds patient lists to the combo boxes of each tab when that tab is selected, loads patient,
 * episode and document lists from the data store, shows audit grid cells in a message dialog, and
 * shows the service host in the window title. Each tab branch sets the patients field to null and
 * then reads the Patients property into its combo box. Some tabs rebind on every visit; others
 * bind once and record that in a flag. GetEpisodes needs SelectedPatient to be set, and
 * GetDocuments reads SelectedEpisode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Schema = HIPS.PcehrDataStore.Schemas;
using EnumSch = HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using hipstest.WebServices;
using System.ServiceModel;

namespace HIPS.DemoHarness
{
    public partial class DemoHarnessForm : Form
    {
        /// <summary>
        /// The Check PCEHR, Upload/Supersede, Record Consent and Remove Document tabs rebind on
        /// every visit. The later tabs bind only while their Loaded flag is false, so on later
        /// visits they keep their existing data source and selection.
        /// </summary>
        private void HipsTestHarnessTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SuspendLayout is paired with ResumeLayout at the end and again before the early
            // return in the provider search branch. Any new early exit must also resume layout and
            // restore the cursor.
            SuspendLayout();
            var tabControl = sender as TabControl;
            if (tabControl.SelectedTab == CheckPcehrPage)
            {
                Cursor = Cursors.WaitCursor;
                // The patients field is set to null before Patients is read and bound, in the same
                // order as every other branch.
                patients = null;
                tab3PatientComboBox.DataSource = Patients;
                tab3PatientComboBox.DisplayMember = "CurrentName";
                tab3PatientComboBox.ValueMember = "PatientMasterId";
                Cursor = Cursors.Default;
            }
            else if (tabControl.SelectedTab == UploadSupersedePage)
            {
                Cursor = Cursors.WaitCursor;
                patients = null;
                UploadPatientComboBox.DataSource = Patients;
                UploadPatientComboBox.DisplayMember = "CurrentName";
                UploadPatientComboBox.ValueMember = "PatientMasterId";
                Cursor = Cursors.Default;
            }
            else if (tabControl.SelectedTab == RecordConsentPage)
            {
                Cursor = Cursors.WaitCursor;
                patients = null;
                ConsentPatientComboBox.DataSource = Patients;
                ConsentPatientComboBox.DisplayMember = "CurrentName";
                ConsentPatientComboBox.ValueMember = "PatientMasterId";
                Cursor = Cursors.Default;
            }
            else if (tabControl.SelectedTab == RemoveDocumentPage)
            {
                Cursor = Cursors.WaitCursor;
                patients = null;
                RemovePatientComboBox.DataSource = Patients;
                RemovePatientComboBox.DisplayMember = "CurrentName";
                RemovePatientComboBox.ValueMember = "PatientMasterId";
                // The combo items are the RemovalReason enum values themselves, so each item
                // displays its enum name.
                RemoveReasonComboBox.DataSource = typeof(RemovalReason).GetEnumValues();
                Cursor = Cursors.Default;
            }
            else if (tabControl.SelectedTab == GainAccessPage)
            {
                Cursor = Cursors.WaitCursor;
                // The flag is set only after binding, so later visits skip the rebinding and keep
                // whatever patient the user picked.
                if (!GainAccessTabLoaded)
                {
                    patients = null;
                    GainAccessPatientComboBox.DataSource = Patients;
                    GainAccessPatientComboBox.DisplayMember = "CurrentName";
                    GainAccessPatientComboBox.ValueMember = "PatientMasterId";
                    GainAccessTabLoaded = true;
                }
                Cursor = Cursors.Default;
            }
            else if (tabControl.SelectedTab == DocListPage)
            {
                Cursor = Cursors.WaitCursor;
                if (!DocListTabLoaded)
                {
                    patients = null;
                    DocListPatientComboBox.DataSource = Patients;
                    DocListPatientComboBox.DisplayMember = "CurrentName";
                    DocListPatientComboBox.ValueMember = "PatientMasterId";
                    DocListTabLoaded = true;
                }
                Cursor = Cursors.Default;
            }
            else if (tabControl.SelectedTab == ChangeHistoryPage)
            {
                Cursor = Cursors.WaitCursor;
                if (!ChangeHistoryTabLoaded)
                {
                    patients = null;
                    ChangeHistoryPatientComboBox.DataSource = Patients;
                    ChangeHistoryPatientComboBox.DisplayMember = "CurrentName";
                    ChangeHistoryPatientComboBox.ValueMember = "PatientMasterId";
                    ChangeHistoryTabLoaded = true;
                }
                Cursor = Cursors.Default;
            }
            else if (tabControl.SelectedTab == DownloadDocumentPage)
            {
                Cursor = Cursors.WaitCursor;
                if (!DownloadDocTabLoaded)
                {
                    patients = null;
                    DownloadDocPatientComboBox.DataSource = Patients;
                    DownloadDocPatientComboBox.DisplayMember = "CurrentName";
                    DownloadDocPatientComboBox.ValueMember = "PatientMasterId";
                    DownloadDocTabLoaded = true;
                }
                Cursor = Cursors.Default;
            }
            else if (tabControl.SelectedTab == PcehrViewPage)
            {
                Cursor = Cursors.WaitCursor;
                if (!PcehrViewTabLoaded)
                {
                    patients = null;
                    PcehrViewPatientComboBox.DataSource = Patients;
                    PcehrViewPatientComboBox.DisplayMember = "CurrentName";
                    PcehrViewPatientComboBox.ValueMember = "PatientMasterId";
                    // Setting the index to -1 after binding leaves no patient selected, so the
                    // user must choose one before acting.
                    PcehrViewPatientComboBox.SelectedIndex = -1;
                    PcehrViewTabLoaded = true;
                }
                Cursor = Cursors.Default;
            }
            else if (tabControl.SelectedTab == CreateDocPage)
            {
                Cursor = Cursors.WaitCursor;
                if (!CreateDocTabLoaded)
                {
                    patients = null;
                    CreateDocPatientComboBox.DataSource = Patients;
                    CreateDocPatientComboBox.DisplayMember = "CurrentName";
                    CreateDocPatientComboBox.ValueMember = "PatientMasterId";
                    CreateDocPatientComboBox.SelectedIndex = -1;
                    CreateDocTabLoaded = true;
                }
                Cursor = Cursors.Default;
            }
            else if (tabControl.SelectedTab == ProviderSearchPage)
            {
                Cursor = Cursors.WaitCursor;
                if (!ProviderSearchTabLoaded)
                {
                    // If any Bind call fails with EndpointNotFoundException,
                    // ProviderSearchTabLoaded stays false, so the next visit to the tab tries all
                    // five bindings again.
                    try
                    {
                        BindOccupation();
                        BindSex();
                        BindServiceClassification();
                        BindState();
                        BindDocumentType();
                    }
                    catch (EndpointNotFoundException)
                    {
                        MessageBox.Show("Selected environment not available. Please select correct environment or modify configuration.");
                        Cursor = Cursors.Default;
                        ResumeLayout();
                        // This return skips the shared tail of the method, so the cursor and
                        // layout are restored here first.
                        return;
                    }

                    ProviderSearchTabLoaded = true;
                    // The result label is cleared only on the first successful load, not on later
                    // visits.
                    lblResult.Text = string.Empty;
                }
                Cursor = Cursors.Default;
            }
            ResumeLayout();
        }

        /// <summary>
        /// Refills the typed PatientMaster table and maps each row to a PatientMaster object.
        /// Nullable columns are checked with the Is...Null methods first, because typed row
        /// accessors throw on DBNull.
        /// </summary>
        private List<PatientMaster> GetPatients()
        {
            // With ClearBeforeFill set, a repeated call replaces the table's rows instead of
            // adding them again, so patients are not listed twice.
            patientMasterTableAdapter.ClearBeforeFill = true;
            patientMasterTableAdapter.Fill(pcehrDataStoreDataSet.PatientMaster);
            var patients = new List<PatientMaster>();
            var dataRows = pcehrDataStoreDataSet.PatientMaster.ToList();
            foreach(var row in dataRows)
            {
                var patient = new PatientMaster
                              {
                                  CurrentSexId = row.CurrentSexId,
                                  DateOfDeath = row.IsDateOfDeathNull()? (DateTime?)null:row.DateOfDeath,
                                  DateOfBirth = row.DateOfBirth,
                                  DvaNumber = row.IsDvaNumberNull()?null:row.DvaNumber,
                                  PatientMasterId= row.PatientMasterId
                              };
                // The name is set through SetNewCurrentName using the row's given and family
                // names. The DisplayMember "CurrentName" used by the combo boxes reads this name.
                patient.SetNewCurrentName(null,row.GivenNames,row.FamilyName,null);
                patients.Add(patient);
            }
            return patients;
        }

        private List<Episode> GetEpisodes()
        {
            // This requires a selected patient whose PatientMasterId has a value; otherwise the
            // call throws. Episodes from every active hospital link are put into one list. For
            // example, two hospitals with 3 and 1 episodes give 4 entries.
            var hospitals = new HospitalPatientDl(GetUser()).GetAllActive(SelectedPatient.PatientMasterId.Value);
            var episodeDl = new EpisodeDl(GetUser());
            return
                hospitals.SelectMany(
                    a =>
                    episodeDl.GetAll(a.PatientId, a.HospitalId, null, false))
                    .ToList();
        }

        private List<ClinicalDocument> GetDocuments()
        {
            // With no episode selected, an empty list is returned instead of null, so callers can
            // bind or iterate it without a check.
            if(SelectedEpisode == null)
            {
                return new List<ClinicalDocument>();
            }

            var cliniDl = new ClinicalDocumentDl(GetUser());
            // EpisodeId must have a value; Value throws InvalidOperationException when it is null.
            return cliniDl.GetAll(SelectedEpisode.EpisodeId.Value, null);
        }

        private void AnyAuditDataGridViewClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on a header gives a RowIndex of -1, and a click on a row header gives a
            // ColumnIndex of -1. Neither has a cell value, so both are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;
            var grid = sender as DataGridView;
            var colHeader = grid.Columns[e.ColumnIndex].HeaderText;
            // The action depends on the column header text. Request and Response cells go through
            // PrintXml. ServiceMessage and Details cells are shown as they are. Clicks in any
            // other column do nothing.
            if (colHeader == "Request" || colHeader == "Response")
            {
                var caption = string.Format("{0} Message", colHeader);
                var messageForm = new MessageForm(caption, PrintXml(grid[e.ColumnIndex, e.RowIndex].Value.ToString()));
                messageForm.ShowDialog();
            }
            else if (colHeader == "ServiceMessage" || colHeader == "Details")
            {
                var messageForm = new MessageForm(colHeader, grid[e.ColumnIndex, e.RowIndex].Value.ToString());
                messageForm.ShowDialog();
            }
        }

        /// <summary>
        /// When the format checkbox is unchecked, the input is returned unchanged. Otherwise the
        /// XML is parsed, written out indented as UTF-16 into memory and read back as a string.
        /// Input that is not well-formed XML returns an empty string, not the original text.
        /// </summary>
        public string PrintXml(string xml)
        {
            if (!tab2FormatXmlcheckBox.Checked) return xml;

            string result = "";

            using (MemoryStream mStream = new MemoryStream())
            {
                using (XmlTextWriter writer = new XmlTextWriter(mStream, Encoding.Unicode))
                {
                    XmlDocument document = new XmlDocument();
                    // With no resolver, LoadXml does not fetch external DTDs or entities named in
                    // the message.
                    document.XmlResolver = null;

                    try
                    {
                        // Load the XmlDocument with the XML.
                        document.LoadXml(xml);

                        writer.Formatting = Formatting.Indented;

                        // Write the XML into a formatting XmlTextWriter
                        document.WriteContentTo(writer);
                        // The writer is flushed before the stream is rewound. Without this,
                        // buffered output could be missing when the reader reads the stream.
                        writer.Flush();
                        mStream.Flush();

                        // Have to rewind the MemoryStream in order to read
                        // its contents.
                        mStream.Position = 0;

                        // Read MemoryStream contents into a StreamReader.
                        StreamReader sReader = new StreamReader(mStream);

                        // Extract the text from the StreamReader.
                        String formattedXml = sReader.ReadToEnd();

                        // The result is set only after every step has succeeded, so an
                        // XmlException leaves it as the empty string.
                        result = formattedXml;
                    }
                    catch (XmlException)
                    {
                    }

                    writer.Close();
                }
                mStream.Close();
            }
            return result;
        }

        private void environmentComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var proxy = GetDatabaseLoaderServiceClient();
            // The title shows only the host part of the endpoint address of the client that
            // GetDatabaseLoaderServiceClient returns.
            this.Text = "HIPS Demo Harness - " + proxy.Endpoint.Address.Uri.Host;
        }

        private void cmbAccessingHpio_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedHospital = cmbAccessingHpio.SelectedItem as Schema.Hospital;
        }

        /// <summary>
        /// The designer components are disposed only when disposing is true, that is, on an
        /// explicit Dispose and not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
