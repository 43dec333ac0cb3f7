namespace HIPS.DemoHarness
{
    partial class DemoHarnessForm
    {
        private void InitializeComponentPart3()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Details.DataPropertyName = "Details";
            this.Details.HeaderText = "Details";
            this.Details.Name = "Details";
            this.Details.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn18
            // 
            this.dataGridViewTextBoxColumn18.DataPropertyName = "Request";
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.dataGridViewTextBoxColumn18.DefaultCellStyle = dataGridViewCellStyle13;
            this.dataGridViewTextBoxColumn18.HeaderText = "Request";
            this.dataGridViewTextBoxColumn18.MaxInputLength = 3276700;
            this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
            this.dataGridViewTextBoxColumn18.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn19
            // 
            this.dataGridViewTextBoxColumn19.DataPropertyName = "Response";
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.dataGridViewTextBoxColumn19.DefaultCellStyle = dataGridViewCellStyle14;
            this.dataGridViewTextBoxColumn19.HeaderText = "Response";
            this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            this.dataGridViewTextBoxColumn19.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn23
            // 
            this.dataGridViewTextBoxColumn23.DataPropertyName = "DateCreated";
            this.dataGridViewTextBoxColumn23.HeaderText = "DateCreated";
            this.dataGridViewTextBoxColumn23.Name = "dataGridViewTextBoxColumn23";
            this.dataGridViewTextBoxColumn23.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn24
            // 
            this.dataGridViewTextBoxColumn24.DataPropertyName = "UserCreated";
            this.dataGridViewTextBoxColumn24.HeaderText = "UserCreated";
            this.dataGridViewTextBoxColumn24.Name = "dataGridViewTextBoxColumn24";
            this.dataGridViewTextBoxColumn24.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn25
            // 
            this.dataGridViewTextBoxColumn25.DataPropertyName = "DateModified";
            this.dataGridViewTextBoxColumn25.HeaderText = "DateModified";
            this.dataGridViewTextBoxColumn25.Name = "dataGridViewTextBoxColumn25";
            this.dataGridViewTextBoxColumn25.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn26
            // 
            this.dataGridViewTextBoxColumn26.DataPropertyName = "UserModified";
            this.dataGridViewTextBoxColumn26.HeaderText = "UserModified";
            this.dataGridViewTextBoxColumn26.Name = "dataGridViewTextBoxColumn26";
            this.dataGridViewTextBoxColumn26.ReadOnly = true;
            // 
            // pcehrMessageQueueBindingSource
            // 
            this.pcehrMessageQueueBindingSource.DataMember = "PcehrMessageQueue";
            this.pcehrMessageQueueBindingSource.DataSource = this.pcehrDataStoreDataSet;
            // 
            // UploadPcehrAuditGridView
            // 
            this.UploadPcehrAuditGridView.AllowUserToAddRows = false;
            this.UploadPcehrAuditGridView.AllowUserToDeleteRows = false;
            this.UploadPcehrAuditGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UploadPcehrAuditGridView.AutoGenerateColumns = false;
            this.UploadPcehrAuditGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.UploadPcehrAuditGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.pcehrAuditIdDataGridViewTextBoxColumn,
            this.patientMasterIdDataGridViewTextBoxColumn,
            this.serviceNameDataGridViewTextBoxColumn,
            this.serviceMessageDataGridViewTextBoxColumn,
            this.requestDataGridViewTextBoxColumn,
            this.responseDataGridViewTextBoxColumn,
            this.ihiDataGridViewTextBoxColumn,
            this.hpiODataGridViewTextBoxColumn,
            this.userNameDataGridViewTextBoxColumn,
            this.dateCreatedDataGridViewTextBoxColumn,
            this.userCreatedDataGridViewTextBoxColumn,
            this.dateModifiedDataGridViewTextBoxColumn,
            this.userModifiedDataGridViewTextBoxColumn});
            this.UploadPcehrAuditGridView.DataSource = this.pcehrAuditBindingSource;
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle17.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.UploadPcehrAuditGridView.DefaultCellStyle = dataGridViewCellStyle17;
            this.UploadPcehrAuditGridView.Location = new System.Drawing.Point(3, 19);
            this.UploadPcehrAuditGridView.Name = "UploadPcehrAuditGridView";
            this.UploadPcehrAuditGridView.ReadOnly = true;
            this.UploadPcehrAuditGridView.Size = new System.Drawing.Size(1069, 135);
            this.UploadPcehrAuditGridView.TabIndex = 0;
            this.UploadPcehrAuditGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UploadPcehrAuditGridView_CellClick);
            // 
            // pcehrAuditIdDataGridViewTextBoxColumn
            // 
            this.pcehrAuditIdDataGridViewTextBoxColumn.DataPropertyName = "PcehrAuditId";
            this.pcehrAuditIdDataGridViewTextBoxColumn.HeaderText = "PcehrAuditId";
            this.pcehrAuditIdDataGridViewTextBoxColumn.Name = "pcehrAuditIdDataGridViewTextBoxColumn";
            this.pcehrAuditIdDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // patientMasterIdDataGridViewTextBoxColumn
            // 
            this.patientMasterIdDataGridViewTextBoxColumn.DataPropertyName = "PatientMasterId";
            this.patientMasterIdDataGridViewTextBoxColumn.HeaderText = "PatientMasterId";
            this.patientMasterIdDataGridViewTextBoxColumn.Name = "patientMasterIdDataGridViewTextBoxColumn";
            this.patientMasterIdDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // serviceNameDataGridViewTextBoxColumn
            // 
            this.serviceNameDataGridViewTextBoxColumn.DataPropertyName = "ServiceName";
            this.serviceNameDataGridViewTextBoxColumn.HeaderText = "ServiceName";
            this.serviceNameDataGridViewTextBoxColumn.Name = "serviceNameDataGridViewTextBoxColumn";
            this.serviceNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // serviceMessageDataGridViewTextBoxColumn
            // 
            this.serviceMessageDataGridViewTextBoxColumn.DataPropertyName = "ServiceMessage";
            this.serviceMessageDataGridViewTextBoxColumn.HeaderText = "ServiceMessage";
            this.serviceMessageDataGridViewTextBoxColumn.Name = "serviceMessageDataGridViewTextBoxColumn";
            this.serviceMessageDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // requestDataGridViewTextBoxColumn
            // 
            this.requestDataGridViewTextBoxColumn.DataPropertyName = "Request";
            dataGridViewCellStyle18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.requestDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle18;
            this.requestDataGridViewTextBoxColumn.HeaderText = "Request";
            this.requestDataGridViewTextBoxColumn.MaxInputLength = 3276700;
            this.requestDataGridViewTextBoxColumn.Name = "requestDataGridViewTextBoxColumn";
            this.requestDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // responseDataGridViewTextBoxColumn
            // 
            this.responseDataGridViewTextBoxColumn.DataPropertyName = "Response";
            dataGridViewCellStyle16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.responseDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle16;
            this.responseDataGridViewTextBoxColumn.HeaderText = "Response";
            this.responseDataGridViewTextBoxColumn.Name = "responseDataGridViewTextBoxColumn";
            this.responseDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // ihiDataGridViewTextBoxColumn
            // 
            this.ihiDataGridViewTextBoxColumn.DataPropertyName = "Ihi";
            this.ihiDataGridViewTextBoxColumn.HeaderText = "Ihi";
            this.ihiDataGridViewTextBoxColumn.Name = "ihiDataGridViewTextBoxColumn";
            this.ihiDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // hpiODataGridViewTextBoxColumn
            // 
            this.hpiODataGridViewTextBoxColumn.DataPropertyName = "HpiO";
            this.hpiODataGridViewTextBoxColumn.HeaderText = "HpiO";
            this.hpiODataGridViewTextBoxColumn.Name = "hpiODataGridViewTextBoxColumn";
            this.hpiODataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // userNameDataGridViewTextBoxColumn
            // 
            this.userNameDataGridViewTextBoxColumn.DataPropertyName = "UserName";
            this.userNameDataGridViewTextBoxColumn.HeaderText = "UserName";
            this.userNameDataGridViewTextBoxColumn.Name = "userNameDataGridViewTextBoxColumn";
            this.userNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // dateCreatedDataGridViewTextBoxColumn
            // 
            this.dateCreatedDataGridViewTextBoxColumn.DataPropertyName = "DateCreated";
            this.dateCreatedDataGridViewTextBoxColumn.HeaderText = "DateCreated";
            this.dateCreatedDataGridViewTextBoxColumn.Name = "dateCreatedDataGridViewTextBoxColumn";
            this.dateCreatedDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // userCreatedDataGridViewTextBoxColumn
            // 
            this.userCreatedDataGridViewTextBoxColumn.DataPropertyName = "UserCreated";
            this.userCreatedDataGridViewTextBoxColumn.HeaderText = "UserCreated";
            this.userCreatedDataGridViewTextBoxColumn.Name = "userCreatedDataGridViewTextBoxColumn";
            this.userCreatedDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // dateModifiedDataGridViewTextBoxColumn
            // 
            this.dateModifiedDataGridViewTextBoxColumn.DataPropertyName = "DateModified";
            this.dateModifiedDataGridViewTextBoxColumn.HeaderText = "DateModified";
            this.dateModifiedDataGridViewTextBoxColumn.Name = "dateModifiedDataGridViewTextBoxColumn";
            this.dateModifiedDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // userModifiedDataGridViewTextBoxColumn
            // 
            this.userModifiedDataGridViewTextBoxColumn.DataPropertyName = "UserModified";
            this.userModifiedDataGridViewTextBoxColumn.HeaderText = "UserModified";
            this.userModifiedDataGridViewTextBoxColumn.Name = "userModifiedDataGridViewTextBoxColumn";
            this.userModifiedDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // UploadRemoveAttachmentButton
            // 
            this.UploadRemoveAttachmentButton.Location = new System.Drawing.Point(219, 110);
            this.UploadRemoveAttachmentButton.Name = "UploadRemoveAttachmentButton";
            this.UploadRemoveAttachmentButton.Size = new System.Drawing.Size(124, 23);
            this.UploadRemoveAttachmentButton.TabIndex = 22;
            this.UploadRemoveAttachmentButton.Text = "Remove Attachment";
            this.UploadRemoveAttachmentButton.UseVisualStyleBackColor = true;
            this.UploadRemoveAttachmentButton.Click += new System.EventHandler(this.UploadRemoveAttachmentButton_Click);
            // 
            // UploadServiceMessagesTextBox
            // 
            this.UploadServiceMessagesTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UploadServiceMessagesTextBox.Location = new System.Drawing.Point(6, 539);
            this.UploadServiceMessagesTextBox.Multiline = true;
            this.UploadServiceMessagesTextBox.Name = "UploadServiceMessagesTextBox";
            this.UploadServiceMessagesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.UploadServiceMessagesTextBox.Size = new System.Drawing.Size(1075, 116);
            this.UploadServiceMessagesTextBox.TabIndex = 21;
            this.UploadServiceMessagesTextBox.Visible = false;
            // 
            // UploadReturnStatusLabel
            // 
            this.UploadReturnStatusLabel.AutoSize = true;
            this.UploadReturnStatusLabel.Location = new System.Drawing.Point(29, 305);
            this.UploadReturnStatusLabel.Name = "UploadReturnStatusLabel";
            this.UploadReturnStatusLabel.Size = new System.Drawing.Size(40, 13);
            this.UploadReturnStatusLabel.TabIndex = 20;
            this.UploadReturnStatusLabel.Text = "Status:";
            // 
            // UploadAddAttachmentButton
            // 
            this.UploadAddAttachmentButton.Location = new System.Drawing.Point(83, 110);
            this.UploadAddAttachmentButton.Name = "UploadAddAttachmentButton";
            this.UploadAddAttachmentButton.Size = new System.Drawing.Size(124, 23);
            this.UploadAddAttachmentButton.TabIndex = 18;
            this.UploadAddAttachmentButton.Text = "Add Attachment...";
            this.UploadAddAttachmentButton.UseVisualStyleBackColor = true;
            this.UploadAddAttachmentButton.Click += new System.EventHandler(this.UploadAddAttachmentButton_Click);
            // 
            // UploadSelectDocumentButton
            // 
            this.UploadSelectDocumentButton.Location = new System.Drawing.Point(83, 81);
            this.UploadSelectDocumentButton.Name = "UploadSelectDocumentButton";
            this.UploadSelectDocumentButton.Size = new System.Drawing.Size(124, 23);
            this.UploadSelectDocumentButton.TabIndex = 17;
            this.UploadSelectDocumentButton.Text = "Select Document...";
            this.UploadSelectDocumentButton.UseVisualStyleBackColor = true;
            this.UploadSelectDocumentButton.Click += new System.EventHandler(this.UploadSelectDocumentButton_Click);
            // 
            // UploadEpisodeComboBox
            // 
            this.UploadEpisodeComboBox.FormattingEnabled = true;
            this.UploadEpisodeComboBox.Location = new System.Drawing.Point(83, 55);
            this.UploadEpisodeComboBox.Name = "UploadEpisodeComboBox";
            this.UploadEpisodeComboBox.Size = new System.Drawing.Size(260, 21);
            this.UploadEpisodeComboBox.TabIndex = 16;
            this.UploadEpisodeComboBox.SelectedIndexChanged += new System.EventHandler(this.UploadEpisodeComboBox_SelectedIndexChanged);
            // 
            // UploadPatientComboBox
            // 
            this.UploadPatientComboBox.FormattingEnabled = true;
            this.UploadPatientComboBox.Location = new System.Drawing.Point(83, 28);
            this.UploadPatientComboBox.Name = "UploadPatientComboBox";
            this.UploadPatientComboBox.Size = new System.Drawing.Size(260, 21);
            this.UploadPatientComboBox.TabIndex = 15;
            this.UploadPatientComboBox.SelectedIndexChanged += new System.EventHandler(this.UploadPatientComboBox_SelectedIndexChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.UploadAttachmentsGridView);
            this.groupBox3.Controls.Add(this.UploadAttachmentsLabel);
            this.groupBox3.Controls.Add(this.UploadCdaDocumentLabel);
            this.groupBox3.Controls.Add(this.UploadCdaDocumentTextBox);
            this.groupBox3.Controls.Add(this.UploadAdmissionDateTextBox);
            this.groupBox3.Controls.Add(this.UploadMrnTextBox);
            this.groupBox3.Controls.Add(this.UploadHospitalCodeTextBox);
            this.groupBox3.Controls.Add(this.UploadHospitalCodeSystemTextBox);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.UploadMrnLabel);
            this.groupBox3.Controls.Add(this.UploadAdmissionDateLabel);
            this.groupBox3.Location = new System.Drawing.Point(395, 28);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(458, 268);
            this.groupBox3.TabIndex = 14;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Required Data for Web Service Call";
            // 
            // UploadAttachmentsGridView
            // 
            this.UploadAttachmentsGridView.AllowUserToAddRows = false;
            this.UploadAttachmentsGridView.AllowUserToDeleteRows = false;
            this.UploadAttachmentsGridView.AutoGenerateColumns = false;
            this.UploadAttachmentsGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.UploadAttachmentsGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FileName,
            this.FileSize,
            this.filePathDataGridViewTextBoxColumn,
            this.fileSizeDataGridViewTextBoxColumn,
            this.contentsDataGridViewImageColumn});
            this.UploadAttachmentsGridView.DataSource = this.attachmentBindingSource;
            this.UploadAttachmentsGridView.Location = new System.Drawing.Point(6, 173);
            this.UploadAttachmentsGridView.Name = "UploadAttachmentsGridView";
            this.UploadAttachmentsGridView.ReadOnly = true;
            this.UploadAttachmentsGridView.RowHeadersVisible = false;
            this.UploadAttachmentsGridView.Size = new System.Drawing.Size(446, 89);
            this.UploadAttachmentsGridView.TabIndex = 7;
            // 
            // FileName
            // 
            this.FileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.FileName.DataPropertyName = "FileName";
            this.FileName.HeaderText = "Name";
            this.FileName.Name = "FileName";
            this.FileName.ReadOnly = true;
            // 
            // FileSize
            // 
            this.FileSize.DataPropertyName = "FileSize";
            dataGridViewCellStyle15.Format = "0,000 bytes";
            this.FileSize.DefaultCellStyle = dataGridViewCellStyle15;
            this.FileSize.HeaderText = "Size";
            this.FileSize.Name = "FileSize";
            this.FileSize.ReadOnly = true;
            // 
            // filePathDataGridViewTextBoxColumn
            // 
            this.filePathDataGridViewTextBoxColumn.DataPropertyName = "FilePath";
            this.filePathDataGridViewTextBoxColumn.HeaderText = "FilePath";
            this.filePathDataGridViewTextBoxColumn.Name = "filePathDataGridViewTextBoxColumn";
            this.filePathDataGridViewTextBoxColumn.ReadOnly = true;
            this.filePathDataGridViewTextBoxColumn.Visible = false;
            // 
            // fileSizeDataGridViewTextBoxColumn
            // 
            this.fileSizeDataGridViewTextBoxColumn.DataPropertyName = "FileSize";
            this.fileSizeDataGridViewTextBoxColumn.HeaderText = "FileSize";
            this.fileSizeDataGridViewTextBoxColumn.Name = "fileSizeDataGridViewTextBoxColumn";
            this.fileSizeDataGridViewTextBoxColumn.ReadOnly = true;
            this.fileSizeDataGridViewTextBoxColumn.Visible = false;
            // 
            // contentsDataGridViewImageColumn
            // 
            this.contentsDataGridViewImageColumn.DataPropertyName = "Contents";
            this.contentsDataGridViewImageColumn.HeaderText = "Contents";
            this.contentsDataGridViewImageColumn.Name = "contentsDataGridViewImageColumn";
            this.contentsDataGridViewImageColumn.ReadOnly = true;
            this.contentsDataGridViewImageColumn.Visible = false;
            // 
            // attachmentBindingSource
            // 
            this.attachmentBindingSource.DataSource = typeof(HIPS.Client.Proxy.Attachment);
            // 
            // UploadAttachmentsLabel
            // 
            this.UploadAttachmentsLabel.AutoSize = true;
            this.UploadAttachmentsLabel.Location = new System.Drawing.Point(6, 157);
            this.UploadAttachmentsLabel.Name = "UploadAttachmentsLabel";
            this.UploadAttachmentsLabel.Size = new System.Drawing.Size(69, 13);
            this.UploadAttachmentsLabel.TabIndex = 6;
            this.UploadAttachmentsLabel.Text = "Attachments:";
            // 
            // UploadCdaDocumentLabel
            // 
            this.UploadCdaDocumentLabel.AutoSize = true;
            this.UploadCdaDocumentLabel.Location = new System.Drawing.Point(6, 131);
            this.UploadCdaDocumentLabel.Name = "UploadCdaDocumentLabel";
            this.UploadCdaDocumentLabel.Size = new System.Drawing.Size(84, 13);
            this.UploadCdaDocumentLabel.TabIndex = 6;
            this.UploadCdaDocumentLabel.Text = "CDA Document:";
            // 
            // UploadCdaDocumentTextBox
            // 
            this.UploadCdaDocumentTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.UploadCdaDocumentTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.UploadCdaDocumentTextBox.Location = new System.Drawing.Point(137, 128);
            this.UploadCdaDocumentTextBox.Name = "UploadCdaDocumentTextBox";
            this.UploadCdaDocumentTextBox.ReadOnly = true;
            this.UploadCdaDocumentTextBox.Size = new System.Drawing.Size(315, 20);
            this.UploadCdaDocumentTextBox.TabIndex = 5;
            // 
            // UploadAdmissionDateTextBox
            // 
            this.UploadAdmissionDateTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.UploadAdmissionDateTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.UploadAdmissionDateTextBox.Location = new System.Drawing.Point(137, 102);
            this.UploadAdmissionDateTextBox.Name = "UploadAdmissionDateTextBox";
            this.UploadAdmissionDateTextBox.ReadOnly = true;
            this.UploadAdmissionDateTextBox.Size = new System.Drawing.Size(315, 20);
            this.UploadAdmissionDateTextBox.TabIndex = 4;
            // 
            // UploadMrnTextBox
            // 
            this.UploadMrnTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.UploadMrnTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.UploadMrnTextBox.Location = new System.Drawing.Point(137, 76);
            this.UploadMrnTextBox.Name = "UploadMrnTextBox";
            this.UploadMrnTextBox.ReadOnly = true;
            this.UploadMrnTextBox.Size = new System.Drawing.Size(315, 20);
            this.UploadMrnTextBox.TabIndex = 3;
            // 
            // UploadHospitalCodeTextBox
            // 
            this.UploadHospitalCodeTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.UploadHospitalCodeTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.UploadHospitalCodeTextBox.Location = new System.Drawing.Point(137, 50);
            this.UploadHospitalCodeTextBox.Name = "UploadHospitalCodeTextBox";
            this.UploadHospitalCodeTextBox.ReadOnly = true;
            this.UploadHospitalCodeTextBox.Size = new System.Drawing.Size(315, 20);
            this.UploadHospitalCodeTextBox.TabIndex = 2;
            // 
            // UploadHospitalCodeSystemTextBox
            // 
            this.UploadHospitalCodeSystemTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.UploadHospitalCodeSystemTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.UploadHospitalCodeSystemTextBox.Location = new System.Drawing.Point(137, 24);
            this.UploadHospitalCodeSystemTextBox.Name = "UploadHospitalCodeSystemTextBox";
            this.UploadHospitalCodeSystemTextBox.ReadOnly = true;
            this.UploadHospitalCodeSystemTextBox.Size = new System.Drawing.Size(315, 20);
            this.UploadHospitalCodeSystemTextBox.TabIndex = 1;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 53);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(76, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "Hospital Code:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 27);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(113, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "Hospital Code System:";
            // 
            // UploadMrnLabel
            // 
            this.UploadMrnLabel.AutoSize = true;
            this.UploadMrnLabel.Location = new System.Drawing.Point(6, 79);
            this.UploadMrnLabel.Name = "UploadMrnLabel";
            this.UploadMrnLabel.Size = new System.Drawing.Size(125, 13);
            this.UploadMrnLabel.TabIndex = 0;
            this.UploadMrnLabel.Text = "Medical Record Number:";
            // 
            // UploadAdmissionDateLabel
            // 
            this.UploadAdmissionDateLabel.AutoSize = true;
            this.UploadAdmissionDateLabel.Location = new System.Drawing.Point(6, 105);
            this.UploadAdmissionDateLabel.Name = "UploadAdmissionDateLabel";
            this.UploadAdmissionDateLabel.Size = new System.Drawing.Size(83, 13);
            this.UploadAdmissionDateLabel.TabIndex = 0;
            this.UploadAdmissionDateLabel.Text = "Admission Date:";
            // 
            // UploadEpisodeLabel
            // 
            this.UploadEpisodeLabel.AutoSize = true;
            this.UploadEpisodeLabel.Location = new System.Drawing.Point(29, 59);
            this.UploadEpisodeLabel.Name = "UploadEpisodeLabel";
            this.UploadEpisodeLabel.Size = new System.Drawing.Size(48, 13);
            this.UploadEpisodeLabel.TabIndex = 13;
            this.UploadEpisodeLabel.Text = "Episode:";
            // 
            // UploadPatientLabel
            // 
            this.UploadPatientLabel.AutoSize = true;
            this.UploadPatientLabel.Location = new System.Drawing.Point(34, 31);
            this.UploadPatientLabel.Name = "UploadPatientLabel";
            this.UploadPatientLabel.Size = new System.Drawing.Size(43, 13);
            this.UploadPatientLabel.TabIndex = 13;
            this.UploadPatientLabel.Text = "Patient:";
            // 
            // UploadOrSupersedeButton
            // 
            this.UploadOrSupersedeButton.Location = new System.Drawing.Point(83, 267);
            this.UploadOrSupersedeButton.Name = "UploadOrSupersedeButton";
            this.UploadOrSupersedeButton.Size = new System.Drawing.Size(214, 23);
            this.UploadOrSupersedeButton.TabIndex = 12;
            this.UploadOrSupersedeButton.Text = "Upload or Supersede";
            this.UploadOrSupersedeButton.UseVisualStyleBackColor = true;
            this.UploadOrSupersedeButton.Click += new System.EventHandler(this.UploadOrSupersedeButton_Click);
            // 
            // UploadReturnStatusTextBox
            // 
            this.UploadReturnStatusTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.UploadReturnStatusTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.UploadReturnStatusTextBox.Location = new System.Drawing.Point(83, 302);
            this.UploadReturnStatusTextBox.Multiline = true;
            this.UploadReturnStatusTextBox.Name = "UploadReturnStatusTextBox";
            this.UploadReturnStatusTextBox.ReadOnly = true;
            this.UploadReturnStatusTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.UploadReturnStatusTextBox.Size = new System.Drawing.Size(770, 34);
            this.UploadReturnStatusTextBox.TabIndex = 19;
            // 
            // RecordConsentPage
            // 
            this.RecordConsentPage.Controls.Add(this.UndoDisclosureRadioButton);
            this.RecordConsentPage.Controls.Add(this.DisclosePcehrRadioButton);
            this.RecordConsentPage.Controls.Add(this.RecordPcehrDisclosureButton);
            this.RecordConsentPage.Controls.Add(this.ConsentServiceMessagesTextBox);
            this.RecordConsentPage.Controls.Add(this.PatientParticipationGridView);
            this.RecordConsentPage.Controls.Add(this.RecentParticipationDatePicker);
            this.RecordConsentPage.Controls.Add(this.label22);
            this.RecordConsentPage.Controls.Add(this.groupBox6);
            this.RecordConsentPage.Controls.Add(this.groupBox5);
            this.RecordConsentPage.Controls.Add(this.ListRecentParticipationButton);
            this.RecordConsentPage.Controls.Add(this.SinglePatientParticipationButton);
            this.RecordConsentPage.Controls.Add(this.WithdrawConsentRadioButton);
            this.RecordConsentPage.Controls.Add(this.ReinstateConsentRadioButton);
            this.RecordConsentPage.Controls.Add(this.PatientParticipationLabel);
            this.RecordConsentPage.Controls.Add(this.label23);
            this.RecordConsentPage.Controls.Add(this.label24);
            this.RecordConsentPage.Controls.Add(this.label25);
            this.RecordConsentPage.Controls.Add(this.label21);
            this.RecordConsentPage.Controls.Add(this.RecentParticipationErrorIndicatorLabel);
            this.RecordConsentPage.Controls.Add(this.CheckParticipationErrorIndicatorLabel);
            this.RecordConsentPage.Controls.Add(this.ConsentEpisodeComboBox);
            this.RecordConsentPage.Controls.Add(this.ConsentPatientComboBox);
            this.RecordConsentPage.Controls.Add(this.RecordConsentParametersGroupBox);
            this.RecordConsentPage.Controls.Add(this.RecordConsentButton);
            this.RecordConsentPage.Controls.Add(this.SinglePatientParticipationErrorIndicatorTextBox);
            this.RecordConsentPage.Controls.Add(this.RecentParticipationErrorIndicatorTextBox);
            this.RecordConsentPage.Controls.Add(this.ConsentErrorIndicatorTextBox);
            this.RecordConsentPage.Location = new System.Drawing.Point(4, 22);
            this.RecordConsentPage.Name = "RecordConsentPage";
            this.RecordConsentPage.Size = new System.Drawing.Size(1208, 687);
            this.RecordConsentPage.TabIndex = 9;
            this.RecordConsentPage.Text = "Record Consent";
            this.RecordConsentPage.UseVisualStyleBackColor = true;
            // 
            // UndoDisclosureRadioButton
            // 
            this.UndoDisclosureRadioButton.AutoSize = true;
            this.UndoDisclosureRadioButton.Location = new System.Drawing.Point(293, 103);
            this.UndoDisclosureRadioButton.Name = "UndoDisclosureRadioButton";
            this.UndoDisclosureRadioButton.Size = new System.Drawing.Size(103, 17);
            this.UndoDisclosureRadioButton.TabIndex = 41;
            this.UndoDisclosureRadioButton.TabStop = true;
            this.UndoDisclosureRadioButton.Text = "Undo Disclosure";
            this.UndoDisclosureRadioButton.UseVisualStyleBackColor = true;
            this.UndoDisclosureRadioButton.CheckedChanged += new System.EventHandler(this.UndoDisclosureRadioButton_CheckedChanged);
            // 
            // DisclosePcehrRadioButton
            // 
            this.DisclosePcehrRadioButton.AutoSize = true;
            this.DisclosePcehrRadioButton.Location = new System.Drawing.Point(293, 78);
            this.DisclosePcehrRadioButton.Name = "DisclosePcehrRadioButton";
            this.DisclosePcehrRadioButton.Size = new System.Drawing.Size(105, 17);
            this.DisclosePcehrRadioButton.TabIndex = 40;
            this.DisclosePcehrRadioButton.TabStop = true;
            this.DisclosePcehrRadioButton.Text = "Disclose PCEHR";
            this.DisclosePcehrRadioButton.UseVisualStyleBackColor = true;
            this.DisclosePcehrRadioButton.CheckedChanged += new System.EventHandler(this.DisclosePcehrRadioButton_CheckedChanged);
            // 
            // RecordPcehrDisclosureButton
            // 
            this.RecordPcehrDisclosureButton.Enabled = false;
            this.RecordPcehrDisclosureButton.Location = new System.Drawing.Point(256, 124);
            this.RecordPcehrDisclosureButton.Name = "RecordPcehrDisclosureButton";
            this.RecordPcehrDisclosureButton.Size = new System.Drawing.Size(142, 23);
            this.RecordPcehrDisclosureButton.TabIndex = 39;
            this.RecordPcehrDisclosureButton.Text = "Record PCEHR Disclosure";
            this.RecordPcehrDisclosureButton.UseVisualStyleBackColor = true;
            this.RecordPcehrDisclosureButton.Click += new System.EventHandler(this.RecordPcehrDisclosureButton_Click_1);
            // 
            // ConsentServiceMessagesTextBox
            // 
            this.ConsentServiceMessagesTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ConsentServiceMessagesTextBox.Location = new System.Drawing.Point(3, 459);
            this.ConsentServiceMessagesTextBox.Multiline = true;
            this.ConsentServiceMessagesTextBox.Name = "ConsentServiceMessagesTextBox";
            this.ConsentServiceMessagesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ConsentServiceMessagesTextBox.Size = new System.Drawing.Size(1079, 225);
            this.ConsentServiceMessagesTextBox.TabIndex = 38;
            this.ConsentServiceMessagesTextBox.Visible = false;
            // 
            // PatientParticipationGridView
            // 
            this.PatientParticipationGridView.AllowUserToAddRows = false;
            this.PatientParticipationGridView.AllowUserToDeleteRows = false;
            this.PatientParticipationGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.PatientParticipationGridView.Location = new System.Drawing.Point(18, 451);
            this.PatientParticipationGridView.Name = "PatientParticipationGridView";
            this.PatientParticipationGridView.ReadOnly = true;
            this.PatientParticipationGridView.RowHeadersVisible = false;
            this.PatientParticipationGridView.Size = new System.Drawing.Size(856, 174);
            this.PatientParticipationGridView.TabIndex = 7;
            // 
            // RecentParticipationDatePicker
            // 
            this.RecentParticipationDatePicker.Location = new System.Drawing.Point(104, 212);
            this.RecentParticipationDatePicker.Name = "RecentParticipationDatePicker";
            this.RecentParticipationDatePicker.Size = new System.Drawing.Size(260, 20);
            this.RecentParticipationDatePicker.TabIndex = 37;
            this.RecentParticipationDatePicker.ValueChanged += new System.EventHandler(this.RecentParticipationDatePicker_ValueChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(18, 82);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(72, 13);
            this.label22.TabIndex = 36;
            this.label22.Text = "Consent Flag:";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.SinglePatientParticipationHospitalCodeTextBox);
            this.groupBox6.Controls.Add(this.SinglePatientParticipationHospitalCodeSystemTextBox);
            this.groupBox6.Controls.Add(this.label16);
            this.groupBox6.Controls.Add(this.SinglePatientParticipationMrnTextBox);
            this.groupBox6.Controls.Add(this.label19);
            this.groupBox6.Controls.Add(this.label20);
            this.groupBox6.Location = new System.Drawing.Point(416, 333);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(458, 112);
            this.groupBox6.TabIndex = 23;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Required Data for Check Patient Participation Web Service Call";
            // 
            // SinglePatientParticipationHospitalCodeTextBox
            // 
            this.SinglePatientParticipationHospitalCodeTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.SinglePatientParticipationHospitalCodeTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.SinglePatientParticipationHospitalCodeTextBox.Location = new System.Drawing.Point(137, 50);
            this.SinglePatientParticipationHospitalCodeTextBox.Name = "SinglePatientParticipationHospitalCodeTextBox";
            this.SinglePatientParticipationHospitalCodeTextBox.ReadOnly = true;
            this.SinglePatientParticipationHospitalCodeTextBox.Size = new System.Drawing.Size(315, 20);
            this.SinglePatientParticipationHospitalCodeTextBox.TabIndex = 2;
            // 
            // SinglePatientParticipationHospitalCodeSystemTextBox
            // 
            this.SinglePatientParticipationHospitalCodeSystemTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.SinglePatientParticipationHospitalCodeSystemTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.SinglePatientParticipationHospitalCodeSystemTextBox.Location = new System.Drawing.Point(137, 24);
            this.SinglePatientParticipationHospitalCodeSystemTextBox.Name = "SinglePatientParticipationHospitalCodeSystemTextBox";
            this.SinglePatientParticipationHospitalCodeSystemTextBox.ReadOnly = true;
            this.SinglePatientParticipationHospitalCodeSystemTextBox.Size = new System.Drawing.Size(315, 20);
            this.SinglePatientParticipationHospitalCodeSystemTextBox.TabIndex = 1;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 53);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(76, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "Hospital Code:";
            // 
            // SinglePatientParticipationMrnTextBox
            // 
            this.SinglePatientParticipationMrnTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.SinglePatientParticipationMrnTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.SinglePatientParticipationMrnTextBox.Location = new System.Drawing.Point(137, 78);
            this.SinglePatientParticipationMrnTextBox.Name = "SinglePatientParticipationMrnTextBox";
            this.SinglePatientParticipationMrnTextBox.ReadOnly = true;
            this.SinglePatientParticipationMrnTextBox.Size = new System.Drawing.Size(315, 20);
            this.SinglePatientParticipationMrnTextBox.TabIndex = 3;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 27);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(113, 13);
            this.label19.TabIndex = 0;
            this.label19.Text = "Hospital Code System:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(6, 81);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(125, 13);
            this.label20.TabIndex = 0;
            this.label20.Text = "Medical Record Number:";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.RecentSinceDateTextBox);
            this.groupBox5.Controls.Add(this.RecentHospitalCodeSystemTextBox);
            this.groupBox5.Controls.Add(this.label17);
            this.groupBox5.Controls.Add(this.label18);
            this.groupBox5.Location = new System.Drawing.Point(416, 211);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(458, 81);
            this.groupBox5.TabIndex = 23;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Required Data for List Recent Participation Web Service Call";
            // 
            // RecentSinceDateTextBox
            // 
            this.RecentSinceDateTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.RecentSinceDateTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.RecentSinceDateTextBox.Location = new System.Drawing.Point(137, 50);
            this.RecentSinceDateTextBox.Name = "RecentSinceDateTextBox";
            this.RecentSinceDateTextBox.ReadOnly = true;
            this.RecentSinceDateTextBox.Size = new System.Drawing.Size(315, 20);
            this.RecentSinceDateTextBox.TabIndex = 2;
            // 
            // RecentHospitalCodeSystemTextBox
            // 
            this.RecentHospitalCodeSystemTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.RecentHospitalCodeSystemTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.RecentHospitalCodeSystemTextBox.Location = new System.Drawing.Point(137, 24);
            this.RecentHospitalCodeSystemTextBox.Name = "RecentHospitalCodeSystemTextBox";
            this.RecentHospitalCodeSystemTextBox.ReadOnly = true;
            this.RecentHospitalCodeSystemTextBox.Size = new System.Drawing.Size(315, 20);
            this.RecentHospitalCodeSystemTextBox.TabIndex = 1;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 53);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(63, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "Since Date:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 27);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(113, 13);
            this.label18.TabIndex = 0;
            this.label18.Text = "Hospital Code System:";
            // 
            // ListRecentParticipationButton
            // 
            this.ListRecentParticipationButton.Location = new System.Drawing.Point(104, 238);
            this.ListRecentParticipationButton.Name = "ListRecentParticipationButton";
            this.ListRecentParticipationButton.Size = new System.Drawing.Size(214, 23);
            this.ListRecentParticipationButton.TabIndex = 35;
            this.ListRecentParticipationButton.Text = "List Recent Patient Participation";
            this.ListRecentParticipationButton.UseVisualStyleBackColor = true;
            this.ListRecentParticipationButton.Click += new System.EventHandler(this.ListRecentParticipationButton_Click);
            // 
            // SinglePatientParticipationButton
            // 
            this.SinglePatientParticipationButton.Location = new System.Drawing.Point(104, 333);
            this.SinglePatientParticipationButton.Name = "SinglePatientParticipationButton";
            this.SinglePatientParticipationButton.Size = new System.Drawing.Size(214, 23);
            this.SinglePatientParticipationButton.TabIndex = 33;
            this.SinglePatientParticipationButton.Text = "Check Single Patient Participation";
            this.SinglePatientParticipationButton.UseVisualStyleBackColor = true;
            this.SinglePatientParticipationButton.Click += new System.EventHandler(this.SinglePatientParticipationButton_Click);
            // 
            // WithdrawConsentRadioButton
            // 
            this.WithdrawConsentRadioButton.AutoSize = true;
            this.WithdrawConsentRadioButton.Location = new System.Drawing.Point(104, 78);
            this.WithdrawConsentRadioButton.Name = "WithdrawConsentRadioButton";
            this.WithdrawConsentRadioButton.Size = new System.Drawing.Size(161, 17);
            this.WithdrawConsentRadioButton.TabIndex = 32;
            this.WithdrawConsentRadioButton.TabStop = true;
            this.WithdrawConsentRadioButton.Text = "Withdraw Consent to Upload";
            this.WithdrawConsentRadioButton.UseVisualStyleBackColor = true;
            this.WithdrawConsentRadioButton.CheckedChanged += new System.EventHandler(this.WithdrawConsentRadioButton_CheckedChanged);
            // 
            // ReinstateConsentRadioButton
            // 
            this.ReinstateConsentRadioButton.AutoSize = true;
            this.ReinstateConsentRadioButton.Location = new System.Drawing.Point(104, 103);
            this.ReinstateConsentRadioButton.Name = "ReinstateConsentRadioButton";
            this.ReinstateConsentRadioButton.Size = new System.Drawing.Size(161, 17);
            this.ReinstateConsentRadioButton.TabIndex = 31;
            this.ReinstateConsentRadioButton.TabStop = true;
            this.ReinstateConsentRadioButton.Text = "Reinstate Consent to Upload";
            this.ReinstateConsentRadioButton.UseVisualStyleBackColor = true;
            this.ReinstateConsentRadioButton.CheckedChanged += new System.EventHandler(this.GrantConsentRadioButton_CheckedChanged);
            // 
            // PatientParticipationLabel
            // 
            this.PatientParticipationLabel.AutoSize = true;
            this.PatientParticipationLabel.Location = new System.Drawing.Point(15, 422);
            this.PatientParticipationLabel.Name = "PatientParticipationLabel";
            this.PatientParticipationLabel.Size = new System.Drawing.Size(235, 13);
            this.PatientParticipationLabel.TabIndex = 29;
            this.PatientParticipationLabel.Text = "Returned Patient PCEHR Participation Statuses:";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(18, 54);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(48, 13);
            this.label23.TabIndex = 28;
            this.label23.Text = "Episode:";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(18, 27);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(43, 13);
            this.label24.TabIndex = 27;
            this.label24.Text = "Patient:";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(18, 214);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(63, 13);
            this.label25.TabIndex = 26;
            this.label25.Text = "Since Date:";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(18, 155);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(40, 13);
            this.label21.TabIndex = 26;
            this.label21.Text = "Status:";
            // 
            // RecentParticipationErrorIndicatorLabel
            // 
            this.RecentParticipationErrorIndicatorLabel.AutoSize = true;
            this.RecentParticipationErrorIndicatorLabel.Location = new System.Drawing.Point(18, 268);
            this.RecentParticipationErrorIndicatorLabel.Name = "RecentParticipationErrorIndicatorLabel";
            this.RecentParticipationErrorIndicatorLabel.Size = new System.Drawing.Size(40, 13);
            this.RecentParticipationErrorIndicatorLabel.TabIndex = 26;
            this.RecentParticipationErrorIndicatorLabel.Text = "Status:";
            // 
            // CheckParticipationErrorIndicatorLabel
            // 
            this.CheckParticipationErrorIndicatorLabel.AutoSize = true;
            this.CheckParticipationErrorIndicatorLabel.Location = new System.Drawing.Point(18, 364);
            this.CheckParticipationErrorIndicatorLabel.Name = "CheckParticipationErrorIndicatorLabel";
            this.CheckParticipationErrorIndicatorLabel.Size = new System.Drawing.Size(40, 13);
            this.CheckParticipationErrorIndicatorLabel.TabIndex = 26;
            this.CheckParticipationErrorIndicatorLabel.Text = "Status:";
            // 
            // ConsentEpisodeComboBox
            // 
            this.ConsentEpisodeComboBox.FormattingEnabled = true;
            this.ConsentEpisodeComboBox.Location = new System.Drawing.Point(104, 51);
            this.ConsentEpisodeComboBox.Name = "ConsentEpisodeComboBox";
            this.ConsentEpisodeComboBox.Size = new System.Drawing.Size(161, 21);
            this.ConsentEpisodeComboBox.TabIndex = 24;
            this.ConsentEpisodeComboBox.SelectedIndexChanged += new System.EventHandler(this.ConsentEpisodeComboBox_SelectedIndexChanged);
            // 
            // ConsentPatientComboBox
            // 
            this.ConsentPatientComboBox.FormattingEnabled = true;
            this.ConsentPatientComboBox.Location = new System.Drawing.Point(104, 24);
            this.ConsentPatientComboBox.Name = "ConsentPatientComboBox";
            this.ConsentPatientComboBox.Size = new System.Drawing.Size(292, 21);
            this.ConsentPatientComboBox.TabIndex = 23;
            this.ConsentPatientComboBox.SelectedIndexChanged += new System.EventHandler(this.ConsentPatientComboBox_SelectedIndexChanged);
            // 
            // RecordConsentParametersGroupBox
            // 
            this.RecordConsentParametersGroupBox.Controls.Add(this.ConsentLabel);
            this.RecordConsentParametersGroupBox.Controls.Add(this.ConsentConsentTextBox);
            this.RecordConsentParametersGroupBox.Controls.Add(this.ConsentAdmissionDateTextBox);
            this.RecordConsentParametersGroupBox.Controls.Add(this.ConsentMrnTextBox);
            this.RecordConsentParametersGroupBox.Controls.Add(this.ConsentHospitalCodeTextBox);
            this.RecordConsentParametersGroupBox.Controls.Add(this.ConsentHospitalCodeSystemTextBox);
            this.RecordConsentParametersGroupBox.Controls.Add(this.ConsentHospitalCodeLabel);
            this.RecordConsentParametersGroupBox.Controls.Add(this.ConsentHospitalCodeSystemLabel);
            this.RecordConsentParametersGroupBox.Controls.Add(this.ConsentMrnLabel);
            this.RecordConsentParametersGroupBox.Controls.Add(this.ConsentAdmissionDateLabel);
            this.RecordConsentParametersGroupBox.Location = new System.Drawing.Point(416, 24);
            this.RecordConsentParametersGroupBox.Name = "RecordConsentParametersGroupBox";
            this.RecordConsentParametersGroupBox.Size = new System.Drawing.Size(458, 157);
            this.RecordConsentParametersGroupBox.TabIndex = 22;
            this.RecordConsentParametersGroupBox.TabStop = false;
            this.RecordConsentParametersGroupBox.Text = "Required Data for Record Consent Web Service Call";
            // 
            // ConsentLabel
            // 
            this.ConsentLabel.AutoSize = true;
            this.ConsentLabel.Location = new System.Drawing.Point(6, 131);
            this.ConsentLabel.Name = "ConsentLabel";
            this.ConsentLabel.Size = new System.Drawing.Size(103, 13);
            this.ConsentLabel.TabIndex = 5;
            this.ConsentLabel.Text = "Consent Withdrawn:";
            // 
            // ConsentConsentTextBox
            // 
            this.ConsentConsentTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ConsentConsentTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ConsentConsentTextBox.Location = new System.Drawing.Point(137, 128);
            this.ConsentConsentTextBox.Name = "ConsentConsentTextBox";
            this.ConsentConsentTextBox.ReadOnly = true;
            this.ConsentConsentTextBox.Size = new System.Drawing.Size(315, 20);
            this.ConsentConsentTextBox.TabIndex = 4;
            // 
            // ConsentAdmissionDateTextBox
            // 
            this.ConsentAdmissionDateTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ConsentAdmissionDateTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ConsentAdmissionDateTextBox.Location = new System.Drawing.Point(137, 102);
            this.ConsentAdmissionDateTextBox.Name = "ConsentAdmissionDateTextBox";
            this.ConsentAdmissionDateTextBox.ReadOnly = true;
            this.ConsentAdmissionDateTextBox.Size = new System.Drawing.Size(315, 20);
            this.ConsentAdmissionDateTextBox.TabIndex = 4;
            // 
            // ConsentMrnTextBox
            // 
            this.ConsentMrnTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ConsentMrnTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ConsentMrnTextBox.Location = new System.Drawing.Point(137, 76);
            this.ConsentMrnTextBox.Name = "ConsentMrnTextBox";
            this.ConsentMrnTextBox.ReadOnly = true;
            this.ConsentMrnTextBox.Size = new System.Drawing.Size(315, 20);
            this.ConsentMrnTextBox.TabIndex = 3;
            // 
            // ConsentHospitalCodeTextBox
            // 
            this.ConsentHospitalCodeTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ConsentHospitalCodeTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ConsentHospitalCodeTextBox.Location = new System.Drawing.Point(137, 50);
            this.ConsentHospitalCodeTextBox.Name = "ConsentHospitalCodeTextBox";
            this.ConsentHospitalCodeTextBox.ReadOnly = true;
            this.ConsentHospitalCodeTextBox.Size = new System.Drawing.Size(315, 20);
            this.ConsentHospitalCodeTextBox.TabIndex = 2;
            // 
            // ConsentHospitalCodeSystemTextBox
            // 
            this.ConsentHospitalCodeSystemTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ConsentHospitalCodeSystemTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ConsentHospitalCodeSystemTextBox.Location = new System.Drawing.Point(137, 24);
            this.ConsentHospitalCodeSystemTextBox.Name = "ConsentHospitalCodeSystemTextBox";
            this.ConsentHospitalCodeSystemTextBox.ReadOnly = true;
            this.ConsentHospitalCodeSystemTextBox.Size = new System.Drawing.Size(315, 20);
            this.ConsentHospitalCodeSystemTextBox.TabIndex = 1;
            // 
            // ConsentHospitalCodeLabel
            // 
            this.ConsentHospitalCodeLabel.AutoSize = true;
            this.ConsentHospitalCodeLabel.Location = new System.Drawing.Point(6, 53);
            this.ConsentHospitalCodeLabel.Name = "ConsentHospitalCodeLabel";
            this.ConsentHospitalCodeLabel.Size = new System.Drawing.Size(76, 13);
            this.ConsentHospitalCodeLabel.TabIndex = 0;
            this.ConsentHospitalCodeLabel.Text = "Hospital Code:";
            // 
            // ConsentHospitalCodeSystemLabel
            // 
            this.ConsentHospitalCodeSystemLabel.AutoSize = true;
            this.ConsentHospitalCodeSystemLabel.Location = new System.Drawing.Point(6, 27);
            this.ConsentHospitalCodeSystemLabel.Name = "ConsentHospitalCodeSystemLabel";
            this.ConsentHospitalCodeSystemLabel.Size = new System.Drawing.Size(113, 13);
            this.ConsentHospitalCodeSystemLabel.TabIndex = 0;
            this.ConsentHospitalCodeSystemLabel.Text = "Hospital Code System:";
            // 
            // ConsentMrnLabel
            // 
            this.ConsentMrnLabel.AutoSize = true;
            this.ConsentMrnLabel.Location = new System.Drawing.Point(6, 79);
            this.ConsentMrnLabel.Name = "ConsentMrnLabel";
            this.ConsentMrnLabel.Size = new System.Drawing.Size(125, 13);
            this.ConsentMrnLabel.TabIndex = 0;
            this.ConsentMrnLabel.Text = "Medical Record Number:";
            // 
            // ConsentAdmissionDateLabel
            // 
            this.ConsentAdmissionDateLabel.AutoSize = true;
            this.ConsentAdmissionDateLabel.Location = new System.Drawing.Point(6, 105);
            this.ConsentAdmissionDateLabel.Name = "ConsentAdmissionDateLabel";
            this.ConsentAdmissionDateLabel.Size = new System.Drawing.Size(83, 13);
            this.ConsentAdmissionDateLabel.TabIndex = 0;
            this.ConsentAdmissionDateLabel.Text = "Admission Date:";
            // 
            // RecordConsentButton
            // 
            this.RecordConsentButton.Enabled = false;
            this.RecordConsentButton.Location = new System.Drawing.Point(104, 124);
            this.RecordConsentButton.Name = "RecordConsentButton";
            this.RecordConsentButton.Size = new System.Drawing.Size(146, 23);
            this.RecordConsentButton.TabIndex = 21;
            this.RecordConsentButton.Text = "Record Upload Consent";
            this.RecordConsentButton.UseVisualStyleBackColor = true;
            this.RecordConsentButton.Click += new System.EventHandler(this.RecordConsentButton_Click);
            // 
            // SinglePatientParticipationErrorIndicatorTextBox
            // 
            this.SinglePatientParticipationErrorIndicatorTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.SinglePatientParticipationErrorIndicatorTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.SinglePatientParticipationErrorIndicatorTextBox.Location = new System.Drawing.Point(104, 362);
            this.SinglePatientParticipationErrorIndicatorTextBox.Name = "SinglePatientParticipationErrorIndicatorTextBox";
            this.SinglePatientParticipationErrorIndicatorTextBox.ReadOnly = true;
            this.SinglePatientParticipationErrorIndicatorTextBox.Size = new System.Drawing.Size(294, 20);
            this.SinglePatientParticipationErrorIndicatorTextBox.TabIndex = 34;
            // 
            // RecentParticipationErrorIndicatorTextBox
            // 
            this.RecentParticipationErrorIndicatorTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.RecentParticipationErrorIndicatorTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.RecentParticipationErrorIndicatorTextBox.Location = new System.Drawing.Point(104, 266);
            this.RecentParticipationErrorIndicatorTextBox.Name = "RecentParticipationErrorIndicatorTextBox";
            this.RecentParticipationErrorIndicatorTextBox.ReadOnly = true;
            this.RecentParticipationErrorIndicatorTextBox.Size = new System.Drawing.Size(294, 20);
            this.RecentParticipationErrorIndicatorTextBox.TabIndex = 34;
            // 
            // ConsentErrorIndicatorTextBox
            // 
            this.ConsentErrorIndicatorTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ConsentErrorIndicatorTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ConsentErrorIndicatorTextBox.Location = new System.Drawing.Point(104, 153);
            this.ConsentErrorIndicatorTextBox.Name = "ConsentErrorIndicatorTextBox";
            this.ConsentErrorIndicatorTextBox.ReadOnly = true;
            this.ConsentErrorIndicatorTextBox.Size = new System.Drawing.Size(294, 20);
            this.ConsentErrorIndicatorTextBox.TabIndex = 25;
            // 
            // CheckPcehrPage
            // 
            this.CheckPcehrPage.Controls.Add(this.label13);
            this.CheckPcehrPage.Controls.Add(this.PcehrExistsReturnStatusTextBox);
            this.CheckPcehrPage.Controls.Add(this.CheckForPcehrServiceMessagesTextBox);
            this.CheckPcehrPage.Controls.Add(this.LastValidatedDateTimeTextBox);
            this.CheckPcehrPage.Controls.Add(this.IhiRecordStatusTextBox);
            this.CheckPcehrPage.Controls.Add(this.IhiStatusTextBox);
            this.CheckPcehrPage.Controls.Add(this.SexTextBox);
            this.CheckPcehrPage.Controls.Add(this.FamilyNameTextBox);
            this.CheckPcehrPage.Controls.Add(this.GivenNamesTextBox);
            this.CheckPcehrPage.Controls.Add(this.AccessStatusTextBox);
            this.CheckPcehrPage.Controls.Add(this.AdvertisedStatusTextBox);
            this.CheckPcehrPage.Controls.Add(this.IhiLookupReturnStatusTextBox);
            this.CheckPcehrPage.Controls.Add(this.IhiTextBox);
            this.CheckPcehrPage.Controls.Add(this.tab3PatientComboBox);
            this.CheckPcehrPage.Controls.Add(this.groupBox2);
            this.CheckPcehrPage.Controls.Add(this.label12);
            this.CheckPcehrPage.Controls.Add(this.CheckPcehrStatusButton);
            this.CheckPcehrPage.Controls.Add(this.GetValidatedIhiButton);
            this.CheckPcehrPage.Controls.Add(this.LastVerifiedDateTimeLabel);
            this.CheckPcehrPage.Controls.Add(this.IhiRecordStatusLabel);
            this.CheckPcehrPage.Controls.Add(this.IhiStatusLabel);
            this.CheckPcehrPage.Controls.Add(this.SexLabel);
            this.CheckPcehrPage.Controls.Add(this.FamilyNameLabel);
            this.CheckPcehrPage.Controls.Add(this.GivenNamesLabel);
            this.CheckPcehrPage.Controls.Add(this.AccessStatusLabel);
            this.CheckPcehrPage.Controls.Add(this.AdvertisedStatusLabel);
            this.CheckPcehrPage.Controls.Add(this.IhiLookupReturnStatusLabel);
            this.CheckPcehrPage.Controls.Add(this.IhiLabel);
            this.CheckPcehrPage.Location = new System.Drawing.Point(4, 22);
            this.CheckPcehrPage.Name = "CheckPcehrPage";
            this.CheckPcehrPage.Size = new System.Drawing.Size(1208, 687);
            this.CheckPcehrPage.TabIndex = 2;
            this.CheckPcehrPage.Text = "Check for PCEHR";
            this.CheckPcehrPage.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(3, 384);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(114, 13);
            this.label13.TabIndex = 13;
            this.label13.Text = "Service Return Status:";
            // 
            // PcehrExistsReturnStatusTextBox
            // 
            this.PcehrExistsReturnStatusTextBox.Location = new System.Drawing.Point(134, 381);
            this.PcehrExistsReturnStatusTextBox.Name = "PcehrExistsReturnStatusTextBox";
            this.PcehrExistsReturnStatusTextBox.ReadOnly = true;
            this.PcehrExistsReturnStatusTextBox.Size = new System.Drawing.Size(724, 20);
            this.PcehrExistsReturnStatusTextBox.TabIndex = 12;
            // 
            // CheckForPcehrServiceMessagesTextBox
            // 
            this.CheckForPcehrServiceMessagesTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CheckForPcehrServiceMessagesTextBox.Location = new System.Drawing.Point(6, 459);
            this.CheckForPcehrServiceMessagesTextBox.Multiline = true;
            this.CheckForPcehrServiceMessagesTextBox.Name = "CheckForPcehrServiceMessagesTextBox";
            this.CheckForPcehrServiceMessagesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.CheckForPcehrServiceMessagesTextBox.Size = new System.Drawing.Size(1075, 196);
            this.CheckForPcehrServiceMessagesTextBox.TabIndex = 8;
            this.CheckForPcehrServiceMessagesTextBox.Visible = false;
            // 
            // LastValidatedDateTimeTextBox
            // 
            this.LastValidatedDateTimeTextBox.Location = new System.Drawing.Point(134, 292);
            this.LastValidatedDateTimeTextBox.Name = "LastValidatedDateTimeTextBox";
            this.LastValidatedDateTimeTextBox.ReadOnly = true;
            this.LastValidatedDateTimeTextBox.Size = new System.Drawing.Size(214, 20);
            this.LastValidatedDateTimeTextBox.TabIndex = 1;
            // 
            // IhiRecordStatusTextBox
            // 
            this.IhiRecordStatusTextBox.Location = new System.Drawing.Point(134, 266);
            this.IhiRecordStatusTextBox.Name = "IhiRecordStatusTextBox";
            this.IhiRecordStatusTextBox.ReadOnly = true;
            this.IhiRecordStatusTextBox.Size = new System.Drawing.Size(214, 20);
            this.IhiRecordStatusTextBox.TabIndex = 1;
            // 
            // IhiStatusTextBox
            // 
            this.IhiStatusTextBox.Location = new System.Drawing.Point(134, 240);
            this.IhiStatusTextBox.Name = "IhiStatusTextBox";
            this.IhiStatusTextBox.ReadOnly = true;
            this.IhiStatusTextBox.Size = new System.Drawing.Size(214, 20);
            this.IhiStatusTextBox.TabIndex = 1;
            // 
            // SexTextBox
            // 
            this.SexTextBox.Location = new System.Drawing.Point(487, 266);
            this.SexTextBox.Name = "SexTextBox";
            this.SexTextBox.ReadOnly = true;
            this.SexTextBox.Size = new System.Drawing.Size(371, 20);
            this.SexTextBox.TabIndex = 1;
            // 
            // FamilyNameTextBox
            // 
            this.FamilyNameTextBox.Location = new System.Drawing.Point(487, 240);
            this.FamilyNameTextBox.Name = "FamilyNameTextBox";
            this.FamilyNameTextBox.ReadOnly = true;
            this.FamilyNameTextBox.Size = new System.Drawing.Size(371, 20);
            this.FamilyNameTextBox.TabIndex = 1;
            // 
            // GivenNamesTextBox
            // 
            this.GivenNamesTextBox.Location = new System.Drawing.Point(487, 214);
            this.GivenNamesTextBox.Name = "GivenNamesTextBox";
            this.GivenNamesTextBox.ReadOnly = true;
            this.GivenNamesTextBox.Size = new System.Drawing.Size(371, 20);
            this.GivenNamesTextBox.TabIndex = 1;
            // 
            // AccessStatusTextBox
            // 
            this.AccessStatusTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AccessStatusTextBox.Location = new System.Drawing.Point(134, 433);
            this.AccessStatusTextBox.Name = "AccessStatusTextBox";
            this.AccessStatusTextBox.ReadOnly = true;
            this.AccessStatusTextBox.Size = new System.Drawing.Size(748, 20);
            this.AccessStatusTextBox.TabIndex = 1;
            // 
            // AdvertisedStatusTextBox
            // 
            this.AdvertisedStatusTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AdvertisedStatusTextBox.Location = new System.Drawing.Point(134, 407);
            this.AdvertisedStatusTextBox.Name = "AdvertisedStatusTextBox";
            this.AdvertisedStatusTextBox.ReadOnly = true;
            this.AdvertisedStatusTextBox.Size = new System.Drawing.Size(748, 20);
            this.AdvertisedStatusTextBox.TabIndex = 1;
            // 
            // IhiLookupReturnStatusTextBox
            // 
            this.IhiLookupReturnStatusTextBox.Location = new System.Drawing.Point(134, 188);
            this.IhiLookupReturnStatusTextBox.Name = "IhiLookupReturnStatusTextBox";
            this.IhiLookupReturnStatusTextBox.ReadOnly = true;
            this.IhiLookupReturnStatusTextBox.Size = new System.Drawing.Size(724, 20);
            this.IhiLookupReturnStatusTextBox.TabIndex = 1;
            // 
            // IhiTextBox
            // 
            this.IhiTextBox.Location = new System.Drawing.Point(134, 214);
            this.IhiTextBox.Name = "IhiTextBox";
            this.IhiTextBox.ReadOnly = true;
            this.IhiTextBox.Size = new System.Drawing.Size(214, 20);
            this.IhiTextBox.TabIndex = 1;
            // 
            // tab3PatientComboBox
            //
            this.tab3PatientComboBox.FormattingEnabled = true;
            this.tab3PatientComboBox.Location = new System.Drawing.Point(88, 22);
            this.tab3PatientComboBox.Name = "tab3PatientComboBox";
            this.tab3PatientComboBox.Size = new System.Drawing.Size(260, 21);
            this.tab3PatientComboBox.TabIndex = 11;
            this.tab3PatientComboBox.SelectedIndexChanged += new System.EventHandler(this.tab3PatientComboBox_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tab3DateOfBirthReadOnlyTextBox4);
            this.groupBox2.Controls.Add(this.tab3MrnReadOnlyTextBox);
            this.groupBox2.Controls.Add(this.tab3HospitalCodeReadOnlyTextBox);
            this.groupBox2.Controls.Add(this.tab3HospitalCodeSystemReadOnlyTextBox);
            this.groupBox2.Controls.Add(this.HospitalCodeLabel);
            this.groupBox2.Controls.Add(this.HospitalCodeSystemLabel);
            this.groupBox2.Controls.Add(this.MedicalRecordNumberLabel);
            this.groupBox2.Controls.Add(this.DateOfBirthLabel);
            this.groupBox2.Location = new System.Drawing.Point(400, 22);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(458, 140);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Required Data for Web Service Call";
            // 
            // tab3DateOfBirthReadOnlyTextBox4
            // 
            this.tab3DateOfBirthReadOnlyTextBox4.BackColor = System.Drawing.SystemColors.Window;
            this.tab3DateOfBirthReadOnlyTextBox4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tab3DateOfBirthReadOnlyTextBox4.Location = new System.Drawing.Point(176, 102);
            this.tab3DateOfBirthReadOnlyTextBox4.Name = "tab3DateOfBirthReadOnlyTextBox4";
            this.tab3DateOfBirthReadOnlyTextBox4.ReadOnly = true;
            this.tab3DateOfBirthReadOnlyTextBox4.Size = new System.Drawing.Size(276, 20);
            this.tab3DateOfBirthReadOnlyTextBox4.TabIndex = 4;
            // 
            // tab3MrnReadOnlyTextBox
            // 
            this.tab3MrnReadOnlyTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.tab3MrnReadOnlyTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tab3MrnReadOnlyTextBox.Location = new System.Drawing.Point(176, 76);
            this.tab3MrnReadOnlyTextBox.Name = "tab3MrnReadOnlyTextBox";
            this.tab3MrnReadOnlyTextBox.ReadOnly = true;
            this.tab3MrnReadOnlyTextBox.Size = new System.Drawing.Size(276, 20);
            this.tab3MrnReadOnlyTextBox.TabIndex = 3;
            // 
            // tab3HospitalCodeReadOnlyTextBox
            // 
            this.tab3HospitalCodeReadOnlyTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.tab3HospitalCodeReadOnlyTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tab3HospitalCodeReadOnlyTextBox.Location = new System.Drawing.Point(176, 50);
            this.tab3HospitalCodeReadOnlyTextBox.Name = "tab3HospitalCodeReadOnlyTextBox";
            this.tab3HospitalCodeReadOnlyTextBox.ReadOnly = true;
            this.tab3HospitalCodeReadOnlyTextBox.Size = new System.Drawing.Size(276, 20);
            this.tab3HospitalCodeReadOnlyTextBox.TabIndex = 2;
            // 
            // tab3HospitalCodeSystemReadOnlyTextBox
            // 
            this.tab3HospitalCodeSystemReadOnlyTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.tab3HospitalCodeSystemReadOnlyTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tab3HospitalCodeSystemReadOnlyTextBox.Location = new System.Drawing.Point(176, 24);
            this.tab3HospitalCodeSystemReadOnlyTextBox.Name = "tab3HospitalCodeSystemReadOnlyTextBox";
            this.tab3HospitalCodeSystemReadOnlyTextBox.ReadOnly = true;
            this.tab3HospitalCodeSystemReadOnlyTextBox.Size = new System.Drawing.Size(276, 20);
            this.tab3HospitalCodeSystemReadOnlyTextBox.TabIndex = 1;
            // 
            // HospitalCodeLabel
            // 
            this.HospitalCodeLabel.AutoSize = true;
            this.HospitalCodeLabel.Location = new System.Drawing.Point(94, 53);
            this.HospitalCodeLabel.Name = "HospitalCodeLabel";
            this.HospitalCodeLabel.Size = new System.Drawing.Size(76, 13);
        }
    }
}
