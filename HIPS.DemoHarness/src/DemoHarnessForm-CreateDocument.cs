/*
 * Lays out the document, sending, record-view and provider search tabs, then finishes the form's
 * setup.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace HIPS.DemoHarness { 
	public partial class DemoHarnessForm : Form {
		/// <summary>
		/// Ends with the EndInit and ResumeLayout calls that complete the form's setup.
		/// </summary>
		private void InitializeComponentPart5() {
			CreateDocDocumentStatusComboBox.Name = "CreateDocDocumentStatusComboBox";
			CreateDocDocumentStatusComboBox.Size = new System.Drawing.Size(278, 21);
			CreateDocDocumentStatusComboBox.TabIndex = 4;

			CreateDocSpecialtyTextBox.Location = new System.Drawing.Point(130, 112);
			CreateDocSpecialtyTextBox.Name = "CreateDocSpecialtyTextBox";
			CreateDocSpecialtyTextBox.Size = new System.Drawing.Size(278, 20);
			CreateDocSpecialtyTextBox.TabIndex = 5;

			CreateDocSpecialtyLabel.AutoSize = true;
			CreateDocSpecialtyLabel.Location = new System.Drawing.Point(15, 116);
			CreateDocSpecialtyLabel.Name = "CreateDocSpecialtyLabel";
			CreateDocSpecialtyLabel.Size = new System.Drawing.Size(89, 13);
			CreateDocSpecialtyLabel.TabIndex = 3;
			CreateDocSpecialtyLabel.Text = "Clinical Specialty:";

			CreateDocDocumentCreationLabel.AutoSize = true;
			CreateDocDocumentCreationLabel.Location = new System.Drawing.Point(15, 87);
			CreateDocDocumentCreationLabel.Name = "CreateDocDocumentCreationLabel";
			CreateDocDocumentCreationLabel.Size = new System.Drawing.Size(103, 13);
			CreateDocDocumentCreationLabel.TabIndex = 3;
			CreateDocDocumentCreationLabel.Text = "Creation Date/Time:";

			CreateDocDocumentStatusLabel.AutoSize = true;
			CreateDocDocumentStatusLabel.Location = new System.Drawing.Point(15, 54);
			CreateDocDocumentStatusLabel.Name = "CreateDocDocumentStatusLabel";
			CreateDocDocumentStatusLabel.Size = new System.Drawing.Size(92, 13);
			CreateDocDocumentStatusLabel.TabIndex = 2;
			CreateDocDocumentStatusLabel.Text = "Document Status:";

			CreateDocDocumentTextBox.BackColor = System.Drawing.SystemColors.Window;
			CreateDocDocumentTextBox.Location = new System.Drawing.Point(130, 24);
			CreateDocDocumentTextBox.Name = "CreateDocDocumentTextBox";
			CreateDocDocumentTextBox.ReadOnly = true;
			CreateDocDocumentTextBox.Size = new System.Drawing.Size(246, 20);
			CreateDocDocumentTextBox.TabIndex = 1;

			CreateDocSelectDocumentButton.Location = new System.Drawing.Point(382, 21);
			CreateDocSelectDocumentButton.Name = "CreateDocSelectDocumentButton";
			CreateDocSelectDocumentButton.Size = new System.Drawing.Size(26, 23);
			CreateDocSelectDocumentButton.TabIndex = 0;
			CreateDocSelectDocumentButton.Text = "...";
			CreateDocSelectDocumentButton.UseVisualStyleBackColor = true;
			CreateDocSelectDocumentButton.Click += CreateDocSelectDocumentButton_Click;

			CreateDocEncounterPeriodGroupBox.Controls.Add(label79);
			CreateDocEncounterPeriodGroupBox.Controls.Add(label78);
			CreateDocEncounterPeriodGroupBox.Controls.Add(CreateDocDischargeLabel);
			CreateDocEncounterPeriodGroupBox.Controls.Add(CreateDocDischargeDateTimePicker);
			CreateDocEncounterPeriodGroupBox.Controls.Add(CreateDocAdmissionDateTimePicker);
			CreateDocEncounterPeriodGroupBox.Controls.Add(LabelCreateDocAdmission);
			CreateDocEncounterPeriodGroupBox.Location = new System.Drawing.Point(42, 73);
			CreateDocEncounterPeriodGroupBox.Name = "CreateDocEncounterPeriodGroupBox";
			CreateDocEncounterPeriodGroupBox.Size = new System.Drawing.Size(351, 83);
			CreateDocEncounterPeriodGroupBox.TabIndex = 2;
			CreateDocEncounterPeriodGroupBox.TabStop = false;
			CreateDocEncounterPeriodGroupBox.Text = "Encounter Period";

			label79.AutoSize = true;
			label79.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,
				System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label79.ForeColor = System.Drawing.Color.Red;
			label79.Location = new System.Drawing.Point(123, 49);
			label79.Name = "label79";
			label79.Size = new System.Drawing.Size(13, 16);
			label79.TabIndex = 16;
			label79.Text = "*";

			label78.AutoSize = true;
			label78.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,
				System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label78.ForeColor = System.Drawing.Color.Red;
			label78.Location = new System.Drawing.Point(123, 25);
			label78.Name = "label78";
			label78.Size = new System.Drawing.Size(13, 16);
			label78.TabIndex = 15;
			label78.Text = "*";

			CreateDocDischargeLabel.AutoSize = true;
			CreateDocDischargeLabel.Location = new System.Drawing.Point(15, 52);
			CreateDocDischargeLabel.Name = "CreateDocDischargeLabel";
			CreateDocDischargeLabel.Size = new System.Drawing.Size(112, 13);
			CreateDocDischargeLabel.TabIndex = 4;
			CreateDocDischargeLabel.Text = "Discharge Date/Time:";

			CreateDocDischargeDateTimePicker.CustomFormat = "  dd / MM / yyyy    HH : mm";
			CreateDocDischargeDateTimePicker.Format = DateTimePickerFormat.Custom;
			CreateDocDischargeDateTimePicker.Location = new System.Drawing.Point(139, 51);
			CreateDocDischargeDateTimePicker.Name = "CreateDocDischargeDateTimePicker";
			CreateDocDischargeDateTimePicker.Size = new System.Drawing.Size(200, 20);
			CreateDocDischargeDateTimePicker.TabIndex = 3;

			CreateDocAdmissionDateTimePicker.CustomFormat = "  dd / MM / yyyy    HH : mm";
			CreateDocAdmissionDateTimePicker.Format = DateTimePickerFormat.Custom;
			CreateDocAdmissionDateTimePicker.Location = new System.Drawing.Point(139, 25);
			CreateDocAdmissionDateTimePicker.Name = "CreateDocAdmissionDateTimePicker";
			CreateDocAdmissionDateTimePicker.Size = new System.Drawing.Size(200, 20);
			CreateDocAdmissionDateTimePicker.TabIndex = 1;

			LabelCreateDocAdmission.AutoSize = true;
			LabelCreateDocAdmission.Location = new System.Drawing.Point(15, 27);
			LabelCreateDocAdmission.Name = "LabelCreateDocAdmission";
			LabelCreateDocAdmission.Size = new System.Drawing.Size(111, 13);
			LabelCreateDocAdmission.TabIndex = 0;
			LabelCreateDocAdmission.Text = "Admission Date/Time:";

			CreateDocPatientComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			CreateDocPatientComboBox.FormattingEnabled = true;
			CreateDocPatientComboBox.Location = new System.Drawing.Point(97, 22);
			CreateDocPatientComboBox.Name = "CreateDocPatientComboBox";
			CreateDocPatientComboBox.Size = new System.Drawing.Size(296, 21);
			CreateDocPatientComboBox.TabIndex = 1;
			CreateDocPatientComboBox.SelectedIndexChanged += CreateDocPatientComboBox_SelectedIndexChanged;

			CreateDocPatientLabel.AutoSize = true;
			CreateDocPatientLabel.Location = new System.Drawing.Point(39, 25);
			CreateDocPatientLabel.Name = "CreateDocPatientLabel";
			CreateDocPatientLabel.Size = new System.Drawing.Size(43, 13);
			CreateDocPatientLabel.TabIndex = 0;
			CreateDocPatientLabel.Text = "Patient:";

			SendDocPage.Controls.Add(SendDocStatusTextBox);
			SendDocPage.Controls.Add(SendDocStatusLabel);
			SendDocPage.Controls.Add(SendDocSendDocumentButton);
			SendDocPage.Controls.Add(SendDocReceiverGroupBox);
			SendDocPage.Controls.Add(SendDocSenderGroupBox);
			SendDocPage.Controls.Add(SendDocDocumentGroupBox);
			SendDocPage.Location = new System.Drawing.Point(4, 22);
			SendDocPage.Name = "SendDocPage";
			SendDocPage.Size = new System.Drawing.Size(1208, 687);
			SendDocPage.TabIndex = 10;
			SendDocPage.Text = "Send Doc";
			SendDocPage.UseVisualStyleBackColor = true;

			SendDocStatusTextBox.Location = new System.Drawing.Point(217, 365);
			SendDocStatusTextBox.Multiline = true;
			SendDocStatusTextBox.Name = "SendDocStatusTextBox";
			SendDocStatusTextBox.ReadOnly = true;
			SendDocStatusTextBox.Size = new System.Drawing.Size(768, 199);
			SendDocStatusTextBox.TabIndex = 11;

			SendDocStatusLabel.AutoSize = true;
			SendDocStatusLabel.Location = new System.Drawing.Point(214, 349);
			SendDocStatusLabel.Name = "SendDocStatusLabel";
			SendDocStatusLabel.Size = new System.Drawing.Size(40, 13);
			SendDocStatusLabel.TabIndex = 10;
			SendDocStatusLabel.Text = "Status:";

			SendDocSendDocumentButton.Location = new System.Drawing.Point(94, 451);
			SendDocSendDocumentButton.Name = "SendDocSendDocumentButton";
			SendDocSendDocumentButton.Size = new System.Drawing.Size(117, 25);
			SendDocSendDocumentButton.TabIndex = 9;
			SendDocSendDocumentButton.Text = "Send Document";
			SendDocSendDocumentButton.UseVisualStyleBackColor = true;
			SendDocSendDocumentButton.Click += SendDocSendDocumentButton_Click;

			SendDocReceiverGroupBox.Controls.Add(SendDocReceiverOrganisationComboBox);
			SendDocReceiverGroupBox.Controls.Add(SendDocReceiverIndividualComboBox);
			SendDocReceiverGroupBox.Controls.Add(label107);
			SendDocReceiverGroupBox.Controls.Add(SendDocReceiverOrganisationLabel);
			SendDocReceiverGroupBox.Controls.Add(SendDocReceiverIndividualLabel);
			SendDocReceiverGroupBox.Location = new System.Drawing.Point(497, 206);
			SendDocReceiverGroupBox.Name = "SendDocReceiverGroupBox";
			SendDocReceiverGroupBox.Size = new System.Drawing.Size(488, 125);
			SendDocReceiverGroupBox.TabIndex = 8;
			SendDocReceiverGroupBox.TabStop = false;
			SendDocReceiverGroupBox.Text = "Receiver";

			SendDocReceiverOrganisationComboBox.DataSource = providerOrganisationBindingSource1;
			SendDocReceiverOrganisationComboBox.DisplayMember = "LegalName";
			SendDocReceiverOrganisationComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			SendDocReceiverOrganisationComboBox.FormattingEnabled = true;
			SendDocReceiverOrganisationComboBox.Location = new System.Drawing.Point(105, 33);
			SendDocReceiverOrganisationComboBox.Name = "SendDocReceiverOrganisationComboBox";
			SendDocReceiverOrganisationComboBox.Size = new System.Drawing.Size(359, 21);
			SendDocReceiverOrganisationComboBox.TabIndex = 7;

			providerOrganisationBindingSource1.DataMember = "ProviderOrganisation";
			providerOrganisationBindingSource1.DataSource = p2P_P2PDataStoreDevDataSet;

			p2P_P2PDataStoreDevDataSet.DataSetName = "P2P_P2PDataStoreDevDataSet";
			p2P_P2PDataStoreDevDataSet.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;

			SendDocReceiverIndividualComboBox.DataSource = providerIndividualBindingSource1;
			SendDocReceiverIndividualComboBox.DisplayMember = "Name";
			SendDocReceiverIndividualComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			SendDocReceiverIndividualComboBox.FormattingEnabled = true;
			SendDocReceiverIndividualComboBox.Location = new System.Drawing.Point(105, 74);
			SendDocReceiverIndividualComboBox.Name = "SendDocReceiverIndividualComboBox";
			SendDocReceiverIndividualComboBox.Size = new System.Drawing.Size(359, 21);
			SendDocReceiverIndividualComboBox.TabIndex = 8;

			providerIndividualBindingSource1.DataMember = "ProviderIndividual";
			providerIndividualBindingSource1.DataSource = p2P_P2PDataStoreDevDataSet;

			label107.AutoSize = true;
			label107.ForeColor = System.Drawing.Color.Red;
			label107.Location = new System.Drawing.Point(84, 36);
			label107.Name = "label107";
			label107.Size = new System.Drawing.Size(11, 13);
			label107.TabIndex = 7;
			label107.Text = "*";

			SendDocReceiverOrganisationLabel.AutoSize = true;
			SendDocReceiverOrganisationLabel.Location = new System.Drawing.Point(19, 36);
			SendDocReceiverOrganisationLabel.Name = "SendDocReceiverOrganisationLabel";
			SendDocReceiverOrganisationLabel.Size = new System.Drawing.Size(69, 13);
			SendDocReceiverOrganisationLabel.TabIndex = 5;
			SendDocReceiverOrganisationLabel.Text = "Organisation:";

			SendDocReceiverIndividualLabel.AutoSize = true;
			SendDocReceiverIndividualLabel.Location = new System.Drawing.Point(19, 77);
			SendDocReceiverIndividualLabel.Name = "SendDocReceiverIndividualLabel";
			SendDocReceiverIndividualLabel.Size = new System.Drawing.Size(55, 13);
			SendDocReceiverIndividualLabel.TabIndex = 6;
			SendDocReceiverIndividualLabel.Text = "Individual:";

			SendDocSenderGroupBox.Controls.Add(label108);
			SendDocSenderGroupBox.Controls.Add(SendDocSenderIndividualComboBox);
			SendDocSenderGroupBox.Controls.Add(SendDocSenderOrganisationComboBox);
			SendDocSenderGroupBox.Controls.Add(SendDocSenderOrganisationLabel);
			SendDocSenderGroupBox.Controls.Add(SendDocSenderIndividualLabel);
			SendDocSenderGroupBox.Location = new System.Drawing.Point(497, 41);
			SendDocSenderGroupBox.Name = "SendDocSenderGroupBox";
			SendDocSenderGroupBox.Size = new System.Drawing.Size(488, 125);
			SendDocSenderGroupBox.TabIndex = 7;
			SendDocSenderGroupBox.TabStop = false;
			SendDocSenderGroupBox.Text = "Sender";

			label108.AutoSize = true;
			label108.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
				((byte)(0)));
			label108.ForeColor = System.Drawing.Color.Red;
			label108.Location = new System.Drawing.Point(84, 37);
			label108.Name = "label108";
			label108.Size = new System.Drawing.Size(13, 16);
			label108.TabIndex = 15;
			label108.Text = "*";

			SendDocSenderIndividualComboBox.DataSource = providerIndividualBindingSource;
			SendDocSenderIndividualComboBox.DisplayMember = "Name";
			SendDocSenderIndividualComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			SendDocSenderIndividualComboBox.FormattingEnabled = true;
			SendDocSenderIndividualComboBox.Location = new System.Drawing.Point(101, 71);
			SendDocSenderIndividualComboBox.Name = "SendDocSenderIndividualComboBox";
			SendDocSenderIndividualComboBox.Size = new System.Drawing.Size(363, 21);
			SendDocSenderIndividualComboBox.TabIndex = 6;

			providerIndividualBindingSource.DataMember = "ProviderIndividual";
			providerIndividualBindingSource.DataSource = p2P_P2PDataStoreDevDataSet;

			SendDocSenderOrganisationComboBox.DataSource = hospitalCodeBindingSource1;
			SendDocSenderOrganisationComboBox.DisplayMember = "OrganisationName";
			SendDocSenderOrganisationComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			SendDocSenderOrganisationComboBox.FormattingEnabled = true;
			SendDocSenderOrganisationComboBox.Location = new System.Drawing.Point(101, 34);
			SendDocSenderOrganisationComboBox.Name = "SendDocSenderOrganisationComboBox";
			SendDocSenderOrganisationComboBox.Size = new System.Drawing.Size(363, 21);
			SendDocSenderOrganisationComboBox.TabIndex = 5;

			hospitalCodeBindingSource1.DataMember = "HospitalCode";
			hospitalCodeBindingSource1.DataSource = pcehrDataStoreDataSetBindingSource;
			SendDocSenderOrganisationLabel.AutoSize = true;
			SendDocSenderOrganisationLabel.Location = new System.Drawing.Point(19, 36);
			SendDocSenderOrganisationLabel.Name = "SendDocSenderOrganisationLabel";
			SendDocSenderOrganisationLabel.Size = new System.Drawing.Size(69, 13);
			SendDocSenderOrganisationLabel.TabIndex = 3;
			SendDocSenderOrganisationLabel.Text = "Organisation:";

			SendDocSenderIndividualLabel.AutoSize = true;
			SendDocSenderIndividualLabel.Location = new System.Drawing.Point(19, 77);
			SendDocSenderIndividualLabel.Name = "SendDocSenderIndividualLabel";
			SendDocSenderIndividualLabel.Size = new System.Drawing.Size(55, 13);
			SendDocSenderIndividualLabel.TabIndex = 4;
			SendDocSenderIndividualLabel.Text = "Individual:";

			SendDocDocumentGroupBox.Controls.Add(label109);
			SendDocDocumentGroupBox.Controls.Add(label110);
			SendDocDocumentGroupBox.Controls.Add(SendDocAttachmentDataGridView);
			SendDocDocumentGroupBox.Controls.Add(SendDocSelectDocumentLabel);
			SendDocDocumentGroupBox.Controls.Add(SendDocExpiryDateTimePicker);
			SendDocDocumentGroupBox.Controls.Add(SendDocDocumentTypeComboBox);
			SendDocDocumentGroupBox.Controls.Add(SendDocStarlabel);
			SendDocDocumentGroupBox.Controls.Add(SendDocExpiryLabel);
			SendDocDocumentGroupBox.Controls.Add(SendDocDocumentTypeLabel);
			SendDocDocumentGroupBox.Controls.Add(SendDocRemoveAttachmentButton);
			SendDocDocumentGroupBox.Controls.Add(SendDocSelectDocumentTextBox);
			SendDocDocumentGroupBox.Controls.Add(SendDocAddAttachmentButton);
			SendDocDocumentGroupBox.Controls.Add(SendDocSelectDocButton);
			SendDocDocumentGroupBox.Location = new System.Drawing.Point(94, 41);
			SendDocDocumentGroupBox.Name = "SendDocDocumentGroupBox";
			SendDocDocumentGroupBox.Size = new System.Drawing.Size(377, 290);
			SendDocDocumentGroupBox.TabIndex = 6;
			SendDocDocumentGroupBox.TabStop = false;
			SendDocDocumentGroupBox.Text = "Document";

			label109.AutoSize = true;
			label109.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
				((byte)(0)));
			label109.ForeColor = System.Drawing.Color.Red;
			label109.Location = new System.Drawing.Point(107, 112);
			label109.Name = "label109";
			label109.Size = new System.Drawing.Size(13, 16);
			label109.TabIndex = 15;
			label109.Text = "*";

			label110.AutoSize = true;
			label110.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
				((byte)(0)));
			label110.ForeColor = System.Drawing.Color.Red;
			label110.Location = new System.Drawing.Point(53, 73);
			label110.Name = "label110";
			label110.Size = new System.Drawing.Size(13, 16);
			label110.TabIndex = 16;
			label110.Text = "*";

			SendDocAttachmentDataGridView.AllowUserToAddRows = false;
			SendDocAttachmentDataGridView.AllowUserToDeleteRows = false;
			SendDocAttachmentDataGridView.AutoGenerateColumns = false;
			SendDocAttachmentDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			SendDocAttachmentDataGridView.Columns.AddRange(SendDocAttachmentFileName, dataGridViewTextBoxColumn15, filePathDataGridViewTextBoxColumn2,
				fileSizeDataGridViewTextBoxColumn2, contentsDataGridViewImageColumn2);
			SendDocAttachmentDataGridView.DataSource = attachmentBindingSource;
			SendDocAttachmentDataGridView.Location = new System.Drawing.Point(6, 201);
			SendDocAttachmentDataGridView.Name = "SendDocAttachmentDataGridView";
			SendDocAttachmentDataGridView.ReadOnly = true;
			SendDocAttachmentDataGridView.RowHeadersVisible = false;
			SendDocAttachmentDataGridView.Size = new System.Drawing.Size(365, 83);
			SendDocAttachmentDataGridView.TabIndex = 8;

			SendDocAttachmentFileName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			SendDocAttachmentFileName.DataPropertyName = "Filename";
			SendDocAttachmentFileName.HeaderText = "Name";
			SendDocAttachmentFileName.Name = "SendDocAttachmentFileName";
			SendDocAttachmentFileName.ReadOnly = true;

			dataGridViewTextBoxColumn15.DataPropertyName = "FileSize";
			DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
			dataGridViewCellStyle5.Format = "0,000 bytes";
			dataGridViewTextBoxColumn15.DefaultCellStyle = dataGridViewCellStyle5;
			dataGridViewTextBoxColumn15.HeaderText = "Size";
			dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
			dataGridViewTextBoxColumn15.ReadOnly = true;

			filePathDataGridViewTextBoxColumn2.DataPropertyName = "FilePath";
			filePathDataGridViewTextBoxColumn2.HeaderText = "FilePath";
			filePathDataGridViewTextBoxColumn2.Name = "filePathDataGridViewTextBoxColumn2";
			filePathDataGridViewTextBoxColumn2.ReadOnly = true;
			filePathDataGridViewTextBoxColumn2.Visible = false;

			fileSizeDataGridViewTextBoxColumn2.DataPropertyName = "FileSize";
			fileSizeDataGridViewTextBoxColumn2.HeaderText = "FileSize";
			fileSizeDataGridViewTextBoxColumn2.Name = "fileSizeDataGridViewTextBoxColumn2";
			fileSizeDataGridViewTextBoxColumn2.ReadOnly = true;
			fileSizeDataGridViewTextBoxColumn2.Visible = false;

			contentsDataGridViewImageColumn2.DataPropertyName = "Contents";
			contentsDataGridViewImageColumn2.HeaderText = "Contents";
			contentsDataGridViewImageColumn2.Name = "contentsDataGridViewImageColumn2";
			contentsDataGridViewImageColumn2.ReadOnly = true;
			contentsDataGridViewImageColumn2.Visible = false;

			SendDocSelectDocumentLabel.AutoSize = true;
			SendDocSelectDocumentLabel.Location = new System.Drawing.Point(19, 112);
			SendDocSelectDocumentLabel.Name = "SendDocSelectDocumentLabel";
			SendDocSelectDocumentLabel.Size = new System.Drawing.Size(92, 13);
			SendDocSelectDocumentLabel.TabIndex = 9;
			SendDocSelectDocumentLabel.Text = "Select Document:";

			SendDocExpiryDateTimePicker.CustomFormat = "dd / MM / yyyy   HH : mm";
			SendDocExpiryDateTimePicker.Format = DateTimePickerFormat.Custom;
			SendDocExpiryDateTimePicker.Location = new System.Drawing.Point(117, 70);
			SendDocExpiryDateTimePicker.Name = "SendDocExpiryDateTimePicker";
			SendDocExpiryDateTimePicker.Size = new System.Drawing.Size(236, 20);
			SendDocExpiryDateTimePicker.TabIndex = 8;

			SendDocDocumentTypeComboBox.DataSource = documentTypeBindingSource;
			SendDocDocumentTypeComboBox.DisplayMember = "Description";
			SendDocDocumentTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			SendDocDocumentTypeComboBox.FormattingEnabled = true;
			SendDocDocumentTypeComboBox.Location = new System.Drawing.Point(117, 33);
			SendDocDocumentTypeComboBox.Name = "SendDocDocumentTypeComboBox";
			SendDocDocumentTypeComboBox.Size = new System.Drawing.Size(236, 21);
			SendDocDocumentTypeComboBox.TabIndex = 7;

			documentTypeBindingSource.DataMember = "DocumentType";
			documentTypeBindingSource.DataSource = p2P_P2PDataStoreDevDataSet;

			SendDocStarlabel.AutoSize = true;
			SendDocStarlabel.ForeColor = System.Drawing.Color.Red;
			SendDocStarlabel.Location = new System.Drawing.Point(100, 36);
			SendDocStarlabel.Name = "SendDocStarlabel";
			SendDocStarlabel.Size = new System.Drawing.Size(11, 13);
			SendDocStarlabel.TabIndex = 6;
			SendDocStarlabel.Text = "*";

			SendDocExpiryLabel.AutoSize = true;
			SendDocExpiryLabel.Location = new System.Drawing.Point(19, 73);
			SendDocExpiryLabel.Name = "SendDocExpiryLabel";
			SendDocExpiryLabel.Size = new System.Drawing.Size(38, 13);
			SendDocExpiryLabel.TabIndex = 6;
			SendDocExpiryLabel.Text = "Expiry:";

			SendDocDocumentTypeLabel.AutoSize = true;
			SendDocDocumentTypeLabel.Location = new System.Drawing.Point(18, 36);
			SendDocDocumentTypeLabel.Name = "SendDocDocumentTypeLabel";
			SendDocDocumentTypeLabel.Size = new System.Drawing.Size(86, 13);
			SendDocDocumentTypeLabel.TabIndex = 5;
			SendDocDocumentTypeLabel.Text = "Document Type:";

			SendDocRemoveAttachmentButton.Location = new System.Drawing.Point(197, 165);
			SendDocRemoveAttachmentButton.Name = "SendDocRemoveAttachmentButton";
			SendDocRemoveAttachmentButton.Size = new System.Drawing.Size(116, 25);
			SendDocRemoveAttachmentButton.TabIndex = 4;
			SendDocRemoveAttachmentButton.Text = "Remove Attachment";
			SendDocRemoveAttachmentButton.UseVisualStyleBackColor = true;
			SendDocRemoveAttachmentButton.Click += SendDocRemoveAttachmentButton_Click;

			SendDocSelectDocumentTextBox.Location = new System.Drawing.Point(21, 128);
			SendDocSelectDocumentTextBox.Name = "SendDocSelectDocumentTextBox";
			SendDocSelectDocumentTextBox.ReadOnly = true;
			SendDocSelectDocumentTextBox.Size = new System.Drawing.Size(302, 20);
			SendDocSelectDocumentTextBox.TabIndex = 3;

			SendDocAddAttachmentButton.Location = new System.Drawing.Point(44, 165);
			SendDocAddAttachmentButton.Name = "SendDocAddAttachmentButton";
			SendDocAddAttachmentButton.Size = new System.Drawing.Size(116, 25);
			SendDocAddAttachmentButton.TabIndex = 2;
			SendDocAddAttachmentButton.Text = "Add Attachment";
			SendDocAddAttachmentButton.UseVisualStyleBackColor = true;
			SendDocAddAttachmentButton.Click += SendDocAddAttachmentButton_Click;

			SendDocSelectDocButton.Location = new System.Drawing.Point(329, 126);
			SendDocSelectDocButton.Name = "SendDocSelectDocButton";
			SendDocSelectDocButton.Size = new System.Drawing.Size(24, 22);
			SendDocSelectDocButton.TabIndex = 1;
			SendDocSelectDocButton.Text = "...";
			SendDocSelectDocButton.UseVisualStyleBackColor = true;
			SendDocSelectDocButton.Click += SendDocSelectDocButton_Click;

			PcehrViewPage.BackColor = Color.White;
			PcehrViewPage.Controls.Add(PcehrViewLoadingpictureBox);
			PcehrViewPage.Controls.Add(label77);
			PcehrViewPage.Controls.Add(PcehrViewPatientComboBox);
			PcehrViewPage.Controls.Add(PcehrViewWebBrowser);
			PcehrViewPage.Location = new System.Drawing.Point(4, 22);
			PcehrViewPage.Name = "PcehrViewPage";
			PcehrViewPage.Size = new System.Drawing.Size(1208, 687);
			PcehrViewPage.TabIndex = 10;
			PcehrViewPage.Text = "PCEHR View";

			PcehrViewLoadingpictureBox.Image = Resource.Loading;
			PcehrViewLoadingpictureBox.Location = new System.Drawing.Point(465, 290);
			PcehrViewLoadingpictureBox.Name = "PcehrViewLoadingpictureBox";
			PcehrViewLoadingpictureBox.Size = new System.Drawing.Size(128, 128);
			PcehrViewLoadingpictureBox.TabIndex = 3;
			PcehrViewLoadingpictureBox.TabStop = false;

			label77.AutoSize = true;
			label77.Location = new System.Drawing.Point(39, 25);
			label77.Name = "label77";
			label77.Size = new System.Drawing.Size(43, 13);
			label77.TabIndex = 2;
			label77.Text = "Patient:";

			PcehrViewPatientComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			PcehrViewPatientComboBox.FormattingEnabled = true;
			PcehrViewPatientComboBox.Location = new System.Drawing.Point(88, 22);
			PcehrViewPatientComboBox.Name = "PcehrViewPatientComboBox";
			PcehrViewPatientComboBox.Size = new System.Drawing.Size(251, 21);
			PcehrViewPatientComboBox.TabIndex = 1;
			PcehrViewPatientComboBox.SelectedIndexChanged += PcehrViewPatientComboBox_SelectedIndexChanged;

			PcehrViewWebBrowser.Anchor =
				((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
								  | AnchorStyles.Left)
								 | AnchorStyles.Right));
			PcehrViewWebBrowser.Location = new System.Drawing.Point(3, 51);
			PcehrViewWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			PcehrViewWebBrowser.Name = "PcehrViewWebBrowser";
			PcehrViewWebBrowser.Size = new System.Drawing.Size(1085, 640);
			PcehrViewWebBrowser.TabIndex = 0;
			PcehrViewWebBrowser.Url = new System.Uri("", System.UriKind.Relative);
			PcehrViewWebBrowser.DocumentCompleted +=
				PcehrViewWebBrowser_DocumentCompleted;

			ProviderSearchPage.BackColor = System.Drawing.Color.White;

			ProviderSearchPage.Controls.Add(this.btnProviderSearchClear);

			ProviderSearchPage.Controls.Add(this.btnReadinessReport);
			ProviderSearchPage.Controls.Add(this.rtbStatus);
			ProviderSearchPage.Controls.Add(this.btnCheckForSmd);
			ProviderSearchPage.Controls.Add(this.cmbDocumentType);
			ProviderSearchPage.Controls.Add(this.label106);
			ProviderSearchPage.Controls.Add(this.cmbOrganisation);
			ProviderSearchPage.Controls.Add(this.label105);
			ProviderSearchPage.Controls.Add(this.lblResult);
			ProviderSearchPage.Controls.Add(this.tvResult);
			ProviderSearchPage.Controls.Add(this.btnSearch);
			ProviderSearchPage.Controls.Add(this.groupBox15);
			ProviderSearchPage.Controls.Add(this.groupBox14);
			ProviderSearchPage.Controls.Add(this.groupBox13);

			ProviderSearchPage.Location = new System.Drawing.Point(4, 22);
			ProviderSearchPage.Name = "ProviderSearchPage";
			ProviderSearchPage.Size = new System.Drawing.Size(1208, 687);
			ProviderSearchPage.TabIndex = 12;
			ProviderSearchPage.Text = "Provider Search";

			this.btnReadinessReport.Location = new System.Drawing.Point(1048, 307);
			this.btnReadinessReport.Name = "btnReadinessReport";
			this.btnReadinessReport.Size = new System.Drawing.Size(150, 35);
			this.btnReadinessReport.TabIndex = 18;
			this.btnReadinessReport.Text = "SMD Readiness Report";
			this.btnReadinessReport.UseVisualStyleBackColor = true;
			this.btnReadinessReport.Click += new System.EventHandler(this.btnReadinessReport_Click);

			this.rtbStatus.Location = new System.Drawing.Point(780, 348);
			this.rtbStatus.Name = "rtbStatus";
			this.rtbStatus.ReadOnly = true;
			this.rtbStatus.Size = new System.Drawing.Size(424, 332);
			this.rtbStatus.TabIndex = 17;
			this.rtbStatus.Text = "";

			this.btnCheckForSmd.Enabled = false;
			this.btnCheckForSmd.Location = new System.Drawing.Point(780, 307);
			this.btnCheckForSmd.Name = "btnCheckForSmd";
			this.btnCheckForSmd.Size = new System.Drawing.Size(111, 35);
			this.btnCheckForSmd.TabIndex = 15;
			this.btnCheckForSmd.Text = "Check for SMD";
			this.btnCheckForSmd.UseVisualStyleBackColor = true;
			this.btnCheckForSmd.Click += new System.EventHandler(this.btnCheckForSmd_Click);

			this.cmbDocumentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDocumentType.FormattingEnabled = true;
			this.cmbDocumentType.Location = new System.Drawing.Point(882, 261);
			this.cmbDocumentType.Name = "cmbDocumentType";
			this.cmbDocumentType.Size = new System.Drawing.Size(314, 21);
			this.cmbDocumentType.TabIndex = 13;

			this.label106.AutoSize = true;
			this.label106.Location = new System.Drawing.Point(777, 264);
			this.label106.Name = "label106";
			this.label106.Size = new System.Drawing.Size(83, 13);
			this.label106.TabIndex = 12;
			this.label106.Text = "Document Type";

			this.cmbOrganisation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOrganisation.FormattingEnabled = true;
			this.cmbOrganisation.Location = new System.Drawing.Point(882, 212);
			this.cmbOrganisation.Name = "cmbOrganisation";
			this.cmbOrganisation.Size = new System.Drawing.Size(314, 21);
			this.cmbOrganisation.TabIndex = 11;

			this.label105.AutoSize = true;
			this.label105.Location = new System.Drawing.Point(777, 215);
			this.label105.Name = "label105";
			this.label105.Size = new System.Drawing.Size(66, 13);
			this.label105.TabIndex = 10;
			this.label105.Text = "Organisation";

			this.lblResult.AutoSize = true;
			this.lblResult.Location = new System.Drawing.Point(117, 185);
			this.lblResult.Name = "lblResult";
			this.lblResult.Size = new System.Drawing.Size(37, 13);
			this.lblResult.TabIndex = 5;
			this.lblResult.Text = "Result";

			this.tvResult.Anchor =
				((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.tvResult.Location = new System.Drawing.Point(5, 215);
			this.tvResult.Name = "tvResult";
			this.tvResult.Size = new System.Drawing.Size(769, 465);
			this.tvResult.TabIndex = 4;

			this.btnSearch.Location = new System.Drawing.Point(5, 174);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(111, 35);
			this.btnSearch.TabIndex = 3;
			this.btnSearch.Text = "Search";
			this.btnSearch.UseVisualStyleBackColor = true;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);

			// groupBox15
			this.groupBox15.Controls.Add(this.tbHPIO);
			this.groupBox15.Controls.Add(this.label104);
			this.groupBox15.Controls.Add(this.tbACN);
			this.groupBox15.Controls.Add(this.label103);
			this.groupBox15.Controls.Add(this.tbABN);
			this.groupBox15.Controls.Add(this.label102);
			this.groupBox15.Controls.Add(this.tbOrganisationName);
			this.groupBox15.Controls.Add(this.label101);
			this.groupBox15.Location = new System.Drawing.Point(807, 3);
			this.groupBox15.Name = "groupBox15";
			this.groupBox15.Size = new System.Drawing.Size(397, 165);
			this.groupBox15.TabIndex = 2;
			this.groupBox15.TabStop = false;
			this.groupBox15.Text = "Organisation";

			this.tbHPIO.Location = new System.Drawing.Point(221, 135);
			this.tbHPIO.Name = "tbHPIO";
			this.tbHPIO.Size = new System.Drawing.Size(170, 20);
			this.tbHPIO.TabIndex = 12;

			this.label104.AutoSize = true;
			this.label104.Location = new System.Drawing.Point(219, 119);
			this.label104.Name = "label104";
			this.label104.Size = new System.Drawing.Size(36, 13);
			this.label104.TabIndex = 11;
			this.label104.Text = "HPI-O";

			this.tbACN.Location = new System.Drawing.Point(221, 85);
			this.tbACN.Name = "tbACN";
			this.tbACN.Size = new System.Drawing.Size(170, 20);
			this.tbACN.TabIndex = 10;

			this.label103.AutoSize = true;
			this.label103.Location = new System.Drawing.Point(219, 69);
			this.label103.Name = "label103";
			this.label103.Size = new System.Drawing.Size(29, 13);
			this.label103.TabIndex = 9;
			this.label103.Text = "ACN";

			this.tbABN.Location = new System.Drawing.Point(9, 85);
			this.tbABN.Name = "tbABN";
			this.tbABN.Size = new System.Drawing.Size(170, 20);
			this.tbABN.TabIndex = 8;

			this.label102.AutoSize = true;
			this.label102.Location = new System.Drawing.Point(6, 69);
			this.label102.Name = "label102";
			this.label102.Size = new System.Drawing.Size(29, 13);
			this.label102.TabIndex = 7;
			this.label102.Text = "ABN";

			this.tbOrganisationName.Location = new System.Drawing.Point(9, 36);
			this.tbOrganisationName.Name = "tbOrganisationName";
			this.tbOrganisationName.Size = new System.Drawing.Size(382, 20);
			this.tbOrganisationName.TabIndex = 4;

			this.label101.AutoSize = true;
			this.label101.Location = new System.Drawing.Point(6, 20);
			this.label101.Name = "label101";
			this.label101.Size = new System.Drawing.Size(97, 13);
			this.label101.TabIndex = 3;
			this.label101.Text = "Organisation Name";

			// groupBox14
			this.groupBox14.Controls.Add(this.label100);
			this.groupBox14.Controls.Add(this.tbPostcode);
			this.groupBox14.Controls.Add(this.cmbState);
			this.groupBox14.Controls.Add(this.label99);
			this.groupBox14.Controls.Add(this.tbSuburb);
			this.groupBox14.Controls.Add(this.label98);
			this.groupBox14.Controls.Add(this.label97);
			this.groupBox14.Controls.Add(this.cmbServiceClassification);
			this.groupBox14.Controls.Add(this.tbLocationName);
			this.groupBox14.Controls.Add(this.label96);
			this.groupBox14.Location = new System.Drawing.Point(406, 3);
			this.groupBox14.Name = "groupBox14";
			this.groupBox14.Size = new System.Drawing.Size(395, 165);
			this.groupBox14.TabIndex = 1;
			this.groupBox14.TabStop = false;
			this.groupBox14.Text = "Service Location";

			this.label100.AutoSize = true;
			this.label100.Location = new System.Drawing.Point(305, 69);
			this.label100.Name = "label100";
			this.label100.Size = new System.Drawing.Size(52, 13);
			this.label100.TabIndex = 11;
			this.label100.Text = "Postcode";

			this.tbPostcode.Location = new System.Drawing.Point(308, 85);
			this.tbPostcode.Name = "tbPostcode";
			this.tbPostcode.Size = new System.Drawing.Size(81, 20);
			this.tbPostcode.TabIndex = 10;

			this.cmbState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbState.FormattingEnabled = true;
			this.cmbState.Location = new System.Drawing.Point(180, 85);
			this.cmbState.Name = "cmbState";
			this.cmbState.Size = new System.Drawing.Size(122, 21);
			this.cmbState.TabIndex = 9;

			this.label99.AutoSize = true;
			this.label99.Location = new System.Drawing.Point(180, 69);
			this.label99.Name = "label99";
			this.label99.Size = new System.Drawing.Size(32, 13);
			this.label99.TabIndex = 8;
			this.label99.Text = "State";

			this.tbSuburb.Location = new System.Drawing.Point(9, 85);
			this.tbSuburb.Name = "tbSuburb";
			this.tbSuburb.Size = new System.Drawing.Size(153, 20);
			this.tbSuburb.TabIndex = 7;

			this.label98.AutoSize = true;
			this.label98.Location = new System.Drawing.Point(6, 69);
			this.label98.Name = "label98";
			this.label98.Size = new System.Drawing.Size(41, 13);
			this.label98.TabIndex = 6;
			this.label98.Text = "Suburb";

			this.label97.AutoSize = true;
			this.label97.Location = new System.Drawing.Point(180, 20);
			this.label97.Name = "label97";
			this.label97.Size = new System.Drawing.Size(107, 13);
			this.label97.TabIndex = 5;
			this.label97.Text = "Service Classification";

			this.cmbServiceClassification.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbServiceClassification.FormattingEnabled = true;
			this.cmbServiceClassification.Location = new System.Drawing.Point(183, 36);
			this.cmbServiceClassification.Name = "cmbServiceClassification";
			this.cmbServiceClassification.Size = new System.Drawing.Size(206, 21);
			this.cmbServiceClassification.TabIndex = 4;

			this.tbLocationName.Location = new System.Drawing.Point(9, 36);
			this.tbLocationName.Name = "tbLocationName";
			this.tbLocationName.Size = new System.Drawing.Size(153, 20);
			this.tbLocationName.TabIndex = 3;

			this.label96.AutoSize = true;
			this.label96.Location = new System.Drawing.Point(6, 20);
			this.label96.Name = "label96";
			this.label96.Size = new System.Drawing.Size(79, 13);
			this.label96.TabIndex = 2;
			this.label96.Text = "Location Name";

			// groupBox13
			this.groupBox13.Controls.Add(this.tbHPII);
			this.groupBox13.Controls.Add(this.label94);
			this.groupBox13.Controls.Add(this.tbAHPRA);
			this.groupBox13.Controls.Add(this.label95);
			this.groupBox13.Controls.Add(this.cmbSex);
			this.groupBox13.Controls.Add(this.label93);
			this.groupBox13.Controls.Add(this.cmbOccupation);
			this.groupBox13.Controls.Add(this.label92);
			this.groupBox13.Controls.Add(this.tbGivenName);
			this.groupBox13.Controls.Add(this.label91);
			this.groupBox13.Controls.Add(this.tbFamilyName);
			this.groupBox13.Controls.Add(this.label89);
			this.groupBox13.Location = new System.Drawing.Point(5, 3);
			this.groupBox13.Name = "groupBox13";
			this.groupBox13.Size = new System.Drawing.Size(395, 165);
			this.groupBox13.TabIndex = 0;
			this.groupBox13.TabStop = false;
			this.groupBox13.Text = "Individual";

			this.tbHPII.Location = new System.Drawing.Point(242, 135);
			this.tbHPII.Name = "tbHPII";
			this.tbHPII.Size = new System.Drawing.Size(147, 20);
			this.tbHPII.TabIndex = 11;

			this.label94.AutoSize = true;
			this.label94.Location = new System.Drawing.Point(239, 119);
			this.label94.Name = "label94";
			this.label94.Size = new System.Drawing.Size(31, 13);
			this.label94.TabIndex = 10;
			this.label94.Text = "HPI-I";

			this.tbAHPRA.Location = new System.Drawing.Point(6, 135);
			this.tbAHPRA.Name = "tbAHPRA";
			this.tbAHPRA.Size = new System.Drawing.Size(212, 20);
			this.tbAHPRA.TabIndex = 9;

			this.label95.AutoSize = true;
			this.label95.Location = new System.Drawing.Point(6, 119);
			this.label95.Name = "label95";
			this.label95.Size = new System.Drawing.Size(143, 13);
			this.label95.TabIndex = 8;
			this.label95.Text = "AHPRA Registration Number";

			this.cmbSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSex.FormattingEnabled = true;
			this.cmbSex.Location = new System.Drawing.Point(242, 85);
			this.cmbSex.Name = "cmbSex";
			this.cmbSex.Size = new System.Drawing.Size(147, 21);
			this.cmbSex.TabIndex = 7;

			this.label93.AutoSize = true;
			this.label93.Location = new System.Drawing.Point(239, 69);
			this.label93.Name = "label93";
			this.label93.Size = new System.Drawing.Size(25, 13);
			this.label93.TabIndex = 6;
			this.label93.Text = "Sex";

			this.cmbOccupation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOccupation.FormattingEnabled = true;
			this.cmbOccupation.Location = new System.Drawing.Point(9, 85);
			this.cmbOccupation.Name = "cmbOccupation";
			this.cmbOccupation.Size = new System.Drawing.Size(212, 21);
			this.cmbOccupation.TabIndex = 5;

			this.label92.AutoSize = true;
			this.label92.Location = new System.Drawing.Point(6, 69);
			this.label92.Name = "label92";
			this.label92.Size = new System.Drawing.Size(62, 13);
			this.label92.TabIndex = 4;
			this.label92.Text = "Occupation";

			this.tbGivenName.Location = new System.Drawing.Point(242, 36);
			this.tbGivenName.Name = "tbGivenName";
			this.tbGivenName.Size = new System.Drawing.Size(147, 20);
			this.tbGivenName.TabIndex = 3;

			this.label91.AutoSize = true;
			this.label91.Location = new System.Drawing.Point(239, 20);
			this.label91.Name = "label91";
			this.label91.Size = new System.Drawing.Size(66, 13);
			this.label91.TabIndex = 2;
			this.label91.Text = "Given Name";

			this.tbFamilyName.Location = new System.Drawing.Point(9, 36);
			this.tbFamilyName.Name = "tbFamilyName";
			this.tbFamilyName.Size = new System.Drawing.Size(212, 20);
			this.tbFamilyName.TabIndex = 1;

			this.label89.AutoSize = true;
			this.label89.Location = new System.Drawing.Point(6, 20);
			this.label89.Name = "label89";
			this.label89.Size = new System.Drawing.Size(67, 13);
			this.label89.TabIndex = 0;
			this.label89.Text = "Family Name";

			// documentTypeTableAdapter
			this.documentTypeTableAdapter.ClearBeforeFill = true;

			this.providerOrganisationBindingSource.DataMember = "ProviderOrganisation";
			this.providerOrganisationBindingSource.DataSource = this.p2P_P2PDataStoreDevDataSet;

			// providerOrganisationTableAdapter
			this.providerOrganisationTableAdapter.ClearBeforeFill = true;

			// providerIndividualTableAdapter
			this.providerIndividualTableAdapter.ClearBeforeFill = true;

			// codeSystemTableAdapter
			this.codeSystemTableAdapter.ClearBeforeFill = true;

			// hospitalCodeTableAdapter
			this.hospitalCodeTableAdapter.ClearBeforeFill = true;

			// patientTableAdapter
			this.patientTableAdapter.ClearBeforeFill = true;

			// patientMasterTableAdapter
			this.patientMasterTableAdapter.ClearBeforeFill = true;

			// ihiLookupAuditTableAdapter
			this.ihiLookupAuditTableAdapter.ClearBeforeFill = true;

			// pcehrAuditTableAdapter
			this.pcehrAuditTableAdapter.ClearBeforeFill = true;

			// pcehrMessageQueueTableAdapter
			this.pcehrMessageQueueTableAdapter.ClearBeforeFill = true;

			// dataGridViewTextBoxColumn16
			this.dataGridViewTextBoxColumn16.DataPropertyName = "FilePath";
			this.dataGridViewTextBoxColumn16.HeaderText = "FilePath";
			this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
			this.dataGridViewTextBoxColumn16.ReadOnly = true;

			// dataGridViewTextBoxColumn17
			this.dataGridViewTextBoxColumn17.DataPropertyName = "Filename";
			this.dataGridViewTextBoxColumn17.HeaderText = "Filename";
			this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";

			// dataGridViewTextBoxColumn20
			this.dataGridViewTextBoxColumn20.DataPropertyName = "FileSize";
			this.dataGridViewTextBoxColumn20.HeaderText = "FileSize";
			this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
			this.dataGridViewTextBoxColumn20.ReadOnly = true;

			// dataGridViewImageColumn1
			this.dataGridViewImageColumn1.DataPropertyName = "Contents";
			this.dataGridViewImageColumn1.HeaderText = "Contents";
			this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";

			// dataGridViewTextBoxColumn21
			this.dataGridViewTextBoxColumn21.DataPropertyName = "FilePath";
			this.dataGridViewTextBoxColumn21.HeaderText = "FilePath";
			this.dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
			this.dataGridViewTextBoxColumn21.ReadOnly = true;

			// dataGridViewTextBoxColumn22
			this.dataGridViewTextBoxColumn22.DataPropertyName = "Filename";
			this.dataGridViewTextBoxColumn22.HeaderText = "Filename";
			this.dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";

			// dataGridViewTextBoxColumn27
			this.dataGridViewTextBoxColumn27.DataPropertyName = "FileSize";
			this.dataGridViewTextBoxColumn27.HeaderText = "FileSize";
			this.dataGridViewTextBoxColumn27.Name = "dataGridViewTextBoxColumn27";
			this.dataGridViewTextBoxColumn27.ReadOnly = true;

			// dataGridViewImageColumn2
			this.dataGridViewImageColumn2.DataPropertyName = "Contents";
			this.dataGridViewImageColumn2.HeaderText = "Contents";
			this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";

			//btnProviderSearchClear
			this.btnProviderSearchClear.Location = new System.Drawing.Point(1123, 174);
			this.btnProviderSearchClear.Name = "btnProviderSearchClear";
			this.btnProviderSearchClear.Size = new System.Drawing.Size(75, 26);
			this.btnProviderSearchClear.TabIndex = 19;
			this.btnProviderSearchClear.Text = "Clear";
			this.btnProviderSearchClear.UseVisualStyleBackColor = true;
			this.btnProviderSearchClear.Click += new System.EventHandler(this.btnProviderSearchClear_Click);

			// DemoHarnessForm
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1223, 716);
			this.Controls.Add(this.HipsTestHarnessTabControl);
			this.MaximizeBox = false;
			this.Name = "DemoHarnessForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "HIPS Demo Harness";
			this.Load += new System.EventHandler(this.TestHarnessForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.patientMasterBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pcehrDataStoreDataSetBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pcehrDataStoreDataSet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.patientBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hospitalCodeBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.codeSystemBindingSource)).EndInit();
			this.ChangeHistoryPage.ResumeLayout(false);
			this.ChangeHistoryPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ChangeHistoryGridView)).EndInit();
			this.groupBox11.ResumeLayout(false);
			this.groupBox11.PerformLayout();
			this.DownloadDocumentPage.ResumeLayout(false);
			this.DownloadDocumentPage.PerformLayout();
			this.groupBox12.ResumeLayout(false);
			this.groupBox12.PerformLayout();
			this.DocListPage.ResumeLayout(false);
			this.DocListPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.DocumentListGridView)).EndInit();
			this.groupBox10.ResumeLayout(false);
			this.groupBox10.PerformLayout();
			this.GainAccessPage.ResumeLayout(false);
			this.GainAccessPage.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.RemoveDocumentPage.ResumeLayout(false);
			this.RemoveDocumentPage.PerformLayout();
			this.groupBox9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.RemovePcehrAuditGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pcehrAuditBindingSource)).EndInit();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.UploadSupersedePage.ResumeLayout(false);
			this.UploadSupersedePage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.groupBox8.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.UploadQueueGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pcehrMessageQueueBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.UploadPcehrAuditGridView)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.UploadAttachmentsGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.attachmentBindingSource)).EndInit();
			this.RecordConsentPage.ResumeLayout(false);
			this.RecordConsentPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PatientParticipationGridView)).EndInit();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.RecordConsentParametersGroupBox.ResumeLayout(false);
			this.RecordConsentParametersGroupBox.PerformLayout();
			this.CheckPcehrPage.ResumeLayout(false);
			this.CheckPcehrPage.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.RegisterUpdatePage.ResumeLayout(false);
			this.RegisterUpdatePage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.NumberOfEpisodes)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.IhiLookupAuditsGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tab2AuditDataGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ihiLookupAuditBindingSource)).EndInit();
			this.PcehrDataStoreResultsGroupBox.ResumeLayout(false);
			this.tab2ValidResultsPanel.ResumeLayout(false);
			this.tab2ValidResultsPanel.PerformLayout();
			this.tab2StatusPanel.ResumeLayout(false);
			this.tab2StatusPanel.PerformLayout();
			this.AuthenticationPage.ResumeLayout(false);
			this.AuthenticationPage.PerformLayout();
			this.HipsTestHarnessTabControl.ResumeLayout(false);
			this.CreateDocPage.ResumeLayout(false);
			this.CreateDocPage.PerformLayout();
			this.CreateDocAuthorGroupBox.ResumeLayout(false);
			this.CreateDocAuthorGroupBox.PerformLayout();
			this.CreateDocDocumentGroupBox.ResumeLayout(false);
			this.CreateDocDocumentGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.CreateDocAttachmentsDataGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CreateDocAttachmentBindingSource)).EndInit();
			this.CreateDocEncounterPeriodGroupBox.ResumeLayout(false);
			this.CreateDocEncounterPeriodGroupBox.PerformLayout();
			this.SendDocPage.ResumeLayout(false);
			this.SendDocPage.PerformLayout();
			this.SendDocReceiverGroupBox.ResumeLayout(false);
			this.SendDocReceiverGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.providerOrganisationBindingSource1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.p2P_P2PDataStoreDevDataSet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.providerIndividualBindingSource1)).EndInit();
			this.SendDocSenderGroupBox.ResumeLayout(false);
			this.SendDocSenderGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.providerIndividualBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hospitalCodeBindingSource1)).EndInit();
			this.SendDocDocumentGroupBox.ResumeLayout(false);
			this.SendDocDocumentGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.SendDocAttachmentDataGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.documentTypeBindingSource)).EndInit();
			this.PcehrViewPage.ResumeLayout(false);
			this.PcehrViewPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PcehrViewLoadingpictureBox)).EndInit();
			this.ProviderSearchPage.ResumeLayout(false);
			this.ProviderSearchPage.PerformLayout();
			this.groupBox15.ResumeLayout(false);
			this.groupBox15.PerformLayout();
			this.groupBox14.ResumeLayout(false);
			this.groupBox14.PerformLayout();
			this.groupBox13.ResumeLayout(false);
			this.groupBox13.PerformLayout();

			((System.ComponentModel.ISupportInitialize)(this.providerOrganisationBindingSource)).EndInit();

			this.ResumeLayout(false);
		}
	}
}
