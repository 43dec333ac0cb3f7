using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.PcehrSchemas;
using Attachment = HIPS.Client.Proxy.Attachment;

namespace HIPS.DemoHarness
{
    /// <summary>
    /// The PCEHR document tabs: Upload/Supersede, Remove Document, Gain Access, Doc List, Download
    /// Document and Change History. Each calls the app server's PCEHR service for the patient's
    /// MRN shown in the tab's Required Data.
    /// </summary>
    public partial class DemoHarnessForm : Form
    {
        /// <summary>
        /// Lists the chosen patient's episodes and the PCEHR calls audited for the patient.
        /// </summary>
        private void UploadPatientComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowEpisodes(UploadEpisodeComboBox);
            ShowPcehrAudit(UploadReturnStatusTextBox);
        }

        /// <summary>
        /// Shows the chosen episode's MRN and admission date, and the PCEHR operations queued for
        /// the episode.
        /// </summary>
        private void UploadEpisodeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var episode = SelectedEpisode;
            ShowMrn(episode == null ? null : SelectedPatient, episode, UploadHospitalCodeSystemTextBox, UploadHospitalCodeTextBox, UploadMrnTextBox);
            UploadAdmissionDateTextBox.Text = episode == null ? string.Empty : episode.AdmissionDate.ToString();
            ShowMessageQueue(episode);
        }

        private void UploadSelectDocumentButton_Click(object sender, EventArgs e)
        {
            ChooseFile(UploadCdaDocumentTextBox, "Select CDA Document", "CDA documents (*.xml)|*.xml|All files (*.*)|*.*");
        }

        private void UploadAddAttachmentButton_Click(object sender, EventArgs e)
        {
            AddAttachments(attachmentBindingSource);
        }

        private void UploadRemoveAttachmentButton_Click(object sender, EventArgs e)
        {
            RemoveAttachment(attachmentBindingSource);
        }

        /// <summary>
        /// Uploads the CDA document with its attachments to the PCEHR for the chosen episode, as a
        /// new document or as a new version of the document of its set: the app server queues
        /// the upload, which shows in the message queue.
        /// </summary>
        private void UploadOrSupersedeButton_Click(object sender, EventArgs e)
        {
            var episode = SelectedEpisode;
            if (episode == null || string.IsNullOrEmpty(UploadCdaDocumentTextBox.Text))
            {
                UploadReturnStatusTextBox.Text = "Choose an episode and a CDA document.";
                return;
            }

            Cursor = Cursors.WaitCursor;
            var client = GetPcehrClient();
            try
            {
                var attachments = attachmentBindingSource.List.Cast<Attachment>()
                    .Select(a => new HIPS.PcehrSchemas.Attachment { FileName = a.FileName, Contents = a.Contents }).ToArray();
                var response = client.UploadOrSupersedeDocument(File.ReadAllBytes(UploadCdaDocumentTextBox.Text), MrnOf(UploadHospitalCodeSystemTextBox, UploadHospitalCodeTextBox, UploadMrnTextBox),
                    GetUser(), attachments, episode.AdmissionDate);
                UploadReturnStatusTextBox.Text = Describe(response);
                ShowServiceMessages(UploadServiceMessagesTextBox, null);
            }
            catch (Exception ex)
            {
                UploadReturnStatusTextBox.Text = Describe(ex);
                ShowServiceMessages(UploadServiceMessagesTextBox, ex);
            }
            finally
            {
                CloseClient(client);
                Cursor = Cursors.Default;
            }
            ShowMessageQueue(episode);
            ShowPcehrAudit(UploadReturnStatusTextBox);
        }

        private void UploadPcehrAuditGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            AnyAuditDataGridViewClick(sender, e);
        }

        private void UploadQueueGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            AnyAuditDataGridViewClick(sender, e);
        }

        /// <summary>
        /// Lists the chosen patient's episodes and the PCEHR calls audited for the patient.
        /// </summary>
        private void RemovePatientComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowEpisodes(RemoveEpisodeComboBox);
            ShowPcehrAudit(RemoveReturnStatusTextBox);
        }

        /// <summary>
        /// Shows the chosen episode's MRN and admission date and lists its documents.
        /// </summary>
        private void RemoveEpisodeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var episode = SelectedEpisode;
            ShowMrn(episode == null ? null : SelectedPatient, episode, RemoveHospitalCodeSystemTextBox, RemoveHospitalCodeTextBox, RemoveMrnTextBox);
            RemoveAdmissionDateTextBox.Text = episode == null ? string.Empty : episode.AdmissionDate.ToString();
            RemoveDocumentComboBox.DataSource = GetDocuments();
            RemoveDocumentComboBox.DisplayMember = "SourceSystemSetId";
        }

        private void RemoveDocumentComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var document = RemoveDocumentComboBox.SelectedItem as ClinicalDocument;
            RemoveDocumentSetIdTextBox.Text = document == null ? string.Empty : document.SourceSystemSetId;
        }

        /// <summary>
        /// Removes the chosen document (its set) from the PCEHR for the reason chosen: the app
        /// server queues the removal.
        /// </summary>
        private void RemoveDocumentButton_Click(object sender, EventArgs e)
        {
            var episode = SelectedEpisode;
            if (episode == null || string.IsNullOrEmpty(RemoveDocumentSetIdTextBox.Text) || RemoveReasonComboBox.SelectedItem == null)
            {
                RemoveReturnStatusTextBox.Text = "Choose an episode, a document and a reason.";
                return;
            }

            Cursor = Cursors.WaitCursor;
            var client = GetPcehrClient();
            try
            {
                var response = client.Remove(MrnOf(RemoveHospitalCodeSystemTextBox, RemoveHospitalCodeTextBox, RemoveMrnTextBox), episode.AdmissionDate,
                    RemoveDocumentSetIdTextBox.Text, (RemovalReason)RemoveReasonComboBox.SelectedItem, GetUser(), AuditInformation());
                RemoveReturnStatusTextBox.Text = Describe(response);
            }
            catch (Exception ex)
            {
                RemoveReturnStatusTextBox.Text = Describe(ex);
            }
            finally
            {
                CloseClient(client);
                Cursor = Cursors.Default;
            }
            ShowPcehrAudit(null);
        }

        private void RemovePcehrAuditGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            AnyAuditDataGridViewClick(sender, e);
        }

        private void GainAccessPatientComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowMrn(SelectedPatient, null, GainAccessHospitalCodeSystemTextBox, GainAccessHospitalCodeTextBox, GainAccessMrnTextBox);
        }

        /// <summary>
        /// Gains the organisation access to the patient's PCEHR: without an access code, with the
        /// access code given, or as emergency access.
        /// </summary>
        private void GainAccessButton_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            var client = GetPcehrClient();
            try
            {
                var mrn = MrnOf(GainAccessHospitalCodeSystemTextBox, GainAccessHospitalCodeTextBox, GainAccessMrnTextBox);
                var response = GainAccessWithCodeRadioButton.Checked ? client.GainAccessWithCode(mrn, GainAccessCodeTextBox.Text, GetUser())
                    : GainAccessEmergencyRadioButton.Checked ? client.GainAccessEmergency(mrn, GetUser())
                    : client.GainAccessWithOutCode(mrn, GetUser());
                GainAccessStatusTextBox.Text = Describe(response.HipsResponse);
            }
            catch (Exception ex)
            {
                GainAccessStatusTextBox.Text = Describe(ex);
            }
            finally
            {
                CloseClient(client);
                Cursor = Cursors.Default;
            }
        }

        private void DocListPatientComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowMrn(SelectedPatient, null, DocListHospitalCodeSystemTextBox, DocListHospitalCodeTextBox, DocListMrnTextBox);
            DocumentListGridView.DataSource = null;
        }

        /// <summary>
        /// Lists the documents of the patient's PCEHR, all of them or the active ones only.
        /// </summary>
        private void DocListGetButton_Click(object sender, EventArgs e)
        {
            DocumentListGridView.DataSource = GetPcehrDocuments(MrnOf(DocListHospitalCodeSystemTextBox, DocListHospitalCodeTextBox, DocListMrnTextBox),
                DocListActiveOnlyCheckBox.Checked, DocListStatusTextBox);
        }

        private void DownloadDocPatientComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowMrn(SelectedPatient, null, DownloadDocHospitalCodeSystemTextBox, DownloadDocHospitalCodeTextBox, DownloadDocMrnTextBox);
            DownloadDocDocumentComboBox.DataSource = null;
        }

        /// <summary>
        /// Lists the active documents of the patient's PCEHR to choose one to download.
        /// </summary>
        private void DownloadDocListDocumentsButton_Click(object sender, EventArgs e)
        {
            DownloadDocDocumentComboBox.DataSource = GetPcehrDocuments(MrnOf(DownloadDocHospitalCodeSystemTextBox, DownloadDocHospitalCodeTextBox, DownloadDocMrnTextBox),
                true, DownloadDocStatusTextBox);
            DownloadDocDocumentComboBox.DisplayMember = "DocumentUniqueId";
        }

        private void DownloadDocDocumentComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var document = DownloadDocDocumentComboBox.SelectedItem as DocumentMetaDataItem;
            DownloadDocDocumentUniqueIdTextBox.Text = document == null ? string.Empty : document.DocumentUniqueId;
            DownloadDocRepositoryUniqueIdTextBox.Text = document == null ? string.Empty : document.RepositoryUniqueId;
        }

        /// <summary>
        /// Downloads the document from the PCEHR, saves it with its attachments in a folder of its
        /// own under the temporary folder, and shows it.
        /// </summary>
        private void DownloadDocButton_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            var client = GetPcehrClient();
            try
            {
                var request = new DocumentRequest { DocumentUniqueId = DownloadDocDocumentUniqueIdTextBox.Text, RepositoryUniqueId = DownloadDocRepositoryUniqueIdTextBox.Text };
                var response = client.RetrieveDocument(MrnOf(DownloadDocHospitalCodeSystemTextBox, DownloadDocHospitalCodeTextBox, DownloadDocMrnTextBox), GetUser(), request);
                DownloadDocStatusTextBox.Text = Describe(response.HipsResponse);
                if (response.Document != null)
                {
                    var fileName = SaveDocument(request.DocumentUniqueId, response.FileName, response.Document, response.Attachments);
                    DownloadDocStatusTextBox.Text += " Saved as " + fileName;
                    new ViewDocumentForm(fileName).Show(this);
                }
            }
            catch (Exception ex)
            {
                DownloadDocStatusTextBox.Text = Describe(ex);
            }
            finally
            {
                CloseClient(client);
                Cursor = Cursors.Default;
            }
        }

        private void ChangeHistoryPatientComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowMrn(SelectedPatient, null, ChangeHistoryHospitalCodeSystemTextBox, ChangeHistoryHospitalCodeTextBox, ChangeHistoryMrnTextBox);
            ChangeHistoryDocumentComboBox.DataSource = null;
            ChangeHistoryGridView.DataSource = null;
        }

        /// <summary>
        /// Lists the documents of the patient's PCEHR, whatever their status, to choose the one
        /// whose versions to show.
        /// </summary>
        private void ChangeHistoryListDocumentsButton_Click(object sender, EventArgs e)
        {
            ChangeHistoryDocumentComboBox.DataSource = GetPcehrDocuments(MrnOf(ChangeHistoryHospitalCodeSystemTextBox, ChangeHistoryHospitalCodeTextBox, ChangeHistoryMrnTextBox),
                false, ChangeHistoryStatusTextBox);
            ChangeHistoryDocumentComboBox.DisplayMember = "DocumentUniqueId";
        }

        private void ChangeHistoryDocumentComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var document = ChangeHistoryDocumentComboBox.SelectedItem as DocumentMetaDataItem;
            ChangeHistoryDocumentUniqueIdTextBox.Text = document == null ? string.Empty : document.DocumentUniqueId;
        }

        /// <summary>
        /// Lists every version of the chosen document in the patient's PCEHR.
        /// </summary>
        private void ChangeHistoryGetButton_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            var client = GetPcehrClient();
            try
            {
                var response = client.GetChangeHistoryView(MrnOf(ChangeHistoryHospitalCodeSystemTextBox, ChangeHistoryHospitalCodeTextBox, ChangeHistoryMrnTextBox),
                    GetUser(), ChangeHistoryDocumentUniqueIdTextBox.Text);
                ChangeHistoryStatusTextBox.Text = Describe(response.HipsResponse);
                ChangeHistoryGridView.DataSource = response.DocumentList;
            }
            catch (Exception ex)
            {
                ChangeHistoryStatusTextBox.Text = Describe(ex);
            }
            finally
            {
                CloseClient(client);
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The MRN shown in a tab's Required Data.
        /// </summary>
        private static Mrn MrnOf(TextBox hospitalCodeSystem, TextBox hospitalCode, TextBox mrn)
        {
            return new Mrn(mrn.Text, hospitalCode.Text, hospitalCodeSystem.Text);
        }

        /// <summary>
        /// Gets the documents of the patient's PCEHR, all of them or the active ones, and shows the
        /// outcome in the status box; none when the call fails.
        /// </summary>
        private List<DocumentMetaDataItem> GetPcehrDocuments(Mrn mrn, bool activeOnly, TextBox status)
        {
            Cursor = Cursors.WaitCursor;
            var client = GetPcehrClient();
            try
            {
                var response = activeOnly ? client.GetDocumentListActive(mrn, GetUser()) : client.GetDocumentList(mrn, GetUser());
                status.Text = Describe(response.HipsResponse);
                return response.DocumentList;
            }
            catch (Exception ex)
            {
                status.Text = Describe(ex);
                return null;
            }
            finally
            {
                CloseClient(client);
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Saves a downloaded document and its attachments in a new folder under the temporary
        /// folder, and gives the file name of the document.
        /// </summary>
        private static string SaveDocument(string documentUniqueId, string fileName, byte[] document, IList<HIPS.PcehrSchemas.Attachment> attachments)
        {
            var folder = Path.Combine(Path.GetTempPath(), "HIPS.DemoHarness", string.Concat(documentUniqueId.Split(Path.GetInvalidFileNameChars())));
            Directory.CreateDirectory(folder);
            var documentFile = Path.Combine(folder, string.IsNullOrEmpty(fileName) ? "CDA_ROOT.XML" : Path.GetFileName(fileName));
            File.WriteAllBytes(documentFile, document);
            if (attachments != null)
            {
                foreach (var attachment in attachments)
                {
                    File.WriteAllBytes(Path.Combine(folder, Path.GetFileName(attachment.FileName)), attachment.Contents);
                }
            }
            return documentFile;
        }

        /// <summary>
        /// Shows the PCEHR calls audited for the chosen patient; a failure to read them is shown in
        /// the status box given.
        /// </summary>
        private void ShowPcehrAudit(TextBox status)
        {
            var patient = SelectedPatient;
            try
            {
                if (patient == null)
                {
                    pcehrDataStoreDataSet.PcehrAudit.Clear();
                }
                else
                {
                    pcehrAuditTableAdapter.FillByPatientMasterId(pcehrDataStoreDataSet.PcehrAudit, patient.PatientMasterId.Value);
                }
            }
            catch (Exception ex)
            {
                if (status != null)
                {
                    status.Text = Describe(ex);
                }
            }
        }

        /// <summary>
        /// Shows the PCEHR operations queued for the episode.
        /// </summary>
        private void ShowMessageQueue(Episode episode)
        {
            try
            {
                if (episode == null)
                {
                    pcehrDataStoreDataSet.PcehrMessageQueue.Clear();
                }
                else
                {
                    pcehrMessageQueueTableAdapter.FillByEpisodeId(pcehrDataStoreDataSet.PcehrMessageQueue, episode.EpisodeId.Value);
                }
            }
            catch (Exception ex)
            {
                UploadReturnStatusTextBox.Text = Describe(ex);
            }
        }

        /// <summary>
        /// Puts the name of the file chosen in the box.
        /// </summary>
        private void ChooseFile(TextBox box, string title, string filter)
        {
            using (var dialog = new OpenFileDialog { Title = title, Filter = filter })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    box.Text = dialog.FileName;
                }
            }
        }

        /// <summary>
        /// Adds the files chosen to a list of attachments.
        /// </summary>
        private void AddAttachments(BindingSource attachments)
        {
            using (var dialog = new OpenFileDialog { Title = "Add Attachment", Multiselect = true, Filter = "All files (*.*)|*.*" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (var fileName in dialog.FileNames)
                    {
                        var contents = File.ReadAllBytes(fileName);
                        attachments.Add(new Attachment { FileName = Path.GetFileName(fileName), FilePath = fileName, FileSize = contents.Length, Contents = contents });
                    }
                }
            }
        }

        /// <summary>
        /// Removes the attachment chosen in a list of attachments.
        /// </summary>
        private static void RemoveAttachment(BindingSource attachments)
        {
            if (attachments.Current != null)
            {
                attachments.RemoveCurrent();
            }
        }
    }
}
