namespace HIPS.DemoHarness
{
    partial class DemoHarnessForm
    {

        void InitializeComponentPart4()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle109 = new System.Windows.Forms.DataGridViewCellStyle();
            this.HospitalCodeLabel.TabIndex = 0;
            this.HospitalCodeLabel.Text = "Hospital Code:";
            // 
            // HospitalCodeSystemLabel
            // 
            this.HospitalCodeSystemLabel.AutoSize = true;
            this.HospitalCodeSystemLabel.Location = new System.Drawing.Point(57, 27);
            this.HospitalCodeSystemLabel.Name = "HospitalCodeSystemLabel";
            this.HospitalCodeSystemLabel.Size = new System.Drawing.Size(113, 13);
            this.HospitalCodeSystemLabel.TabIndex = 0;
            this.HospitalCodeSystemLabel.Text = "Hospital Code System:";
            // 
            // MedicalRecordNumberLabel
            // 
            this.MedicalRecordNumberLabel.AutoSize = true;
            this.MedicalRecordNumberLabel.Location = new System.Drawing.Point(45, 79);
            this.MedicalRecordNumberLabel.Name = "MedicalRecordNumberLabel";
            this.MedicalRecordNumberLabel.Size = new System.Drawing.Size(125, 13);
            this.MedicalRecordNumberLabel.TabIndex = 0;
            this.MedicalRecordNumberLabel.Text = "Medical Record Number:";
            // 
            // DateOfBirthLabel
            // 
            this.DateOfBirthLabel.AutoSize = true;
            this.DateOfBirthLabel.Location = new System.Drawing.Point(101, 105);
            this.DateOfBirthLabel.Name = "DateOfBirthLabel";
            this.DateOfBirthLabel.Size = new System.Drawing.Size(69, 13);
            this.DateOfBirthLabel.TabIndex = 0;
            this.DateOfBirthLabel.Text = "Date of Birth:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(39, 25);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(43, 13);
            this.label12.TabIndex = 9;
            this.label12.Text = "Patient:";
            // 
            // CheckPcehrStatusButton
            // 
            this.CheckPcehrStatusButton.Location = new System.Drawing.Point(134, 352);
            this.CheckPcehrStatusButton.Name = "CheckPcehrStatusButton";
            this.CheckPcehrStatusButton.Size = new System.Drawing.Size(214, 23);
            this.CheckPcehrStatusButton.TabIndex = 2;
            this.CheckPcehrStatusButton.Text = "Check PCEHR Status";
            this.CheckPcehrStatusButton.UseVisualStyleBackColor = true;
            this.CheckPcehrStatusButton.Click += new System.EventHandler(this.CheckPcehrStatusButton_Click);
            // 
            // GetValidatedIhiButton
            // 
            this.GetValidatedIhiButton.Location = new System.Drawing.Point(134, 159);
            this.GetValidatedIhiButton.Name = "GetValidatedIhiButton";
            this.GetValidatedIhiButton.Size = new System.Drawing.Size(214, 23);
            this.GetValidatedIhiButton.TabIndex = 2;
            this.GetValidatedIhiButton.Text = "Get Validated IHI";
            this.GetValidatedIhiButton.UseVisualStyleBackColor = true;
            this.GetValidatedIhiButton.Click += new System.EventHandler(this.GetValidatedIhiButton_Click);
            // 
            // LastVerifiedDateTimeLabel
            // 
            this.LastVerifiedDateTimeLabel.AutoSize = true;
            this.LastVerifiedDateTimeLabel.Location = new System.Drawing.Point(3, 295);
            this.LastVerifiedDateTimeLabel.Name = "LastVerifiedDateTimeLabel";
            this.LastVerifiedDateTimeLabel.Size = new System.Drawing.Size(131, 13);
            this.LastVerifiedDateTimeLabel.TabIndex = 0;
            this.LastVerifiedDateTimeLabel.Text = "Last Validated Date/Time:";
            // 
            // IhiRecordStatusLabel
            // 
            this.IhiRecordStatusLabel.AutoSize = true;
            this.IhiRecordStatusLabel.Location = new System.Drawing.Point(3, 269);
            this.IhiRecordStatusLabel.Name = "IhiRecordStatusLabel";
            this.IhiRecordStatusLabel.Size = new System.Drawing.Size(95, 13);
            this.IhiRecordStatusLabel.TabIndex = 0;
            this.IhiRecordStatusLabel.Text = "IHI Record Status:";
            // 
            // IhiStatusLabel
            // 
            this.IhiStatusLabel.AutoSize = true;
            this.IhiStatusLabel.Location = new System.Drawing.Point(3, 243);
            this.IhiStatusLabel.Name = "IhiStatusLabel";
            this.IhiStatusLabel.Size = new System.Drawing.Size(57, 13);
            this.IhiStatusLabel.TabIndex = 0;
            this.IhiStatusLabel.Text = "IHI Status:";
            // 
            // SexLabel
            // 
            this.SexLabel.AutoSize = true;
            this.SexLabel.Location = new System.Drawing.Point(397, 269);
            this.SexLabel.Name = "SexLabel";
            this.SexLabel.Size = new System.Drawing.Size(28, 13);
            this.SexLabel.TabIndex = 0;
            this.SexLabel.Text = "Sex:";
            // 
            // FamilyNameLabel
            // 
            this.FamilyNameLabel.AutoSize = true;
            this.FamilyNameLabel.Location = new System.Drawing.Point(397, 243);
            this.FamilyNameLabel.Name = "FamilyNameLabel";
            this.FamilyNameLabel.Size = new System.Drawing.Size(70, 13);
            this.FamilyNameLabel.TabIndex = 0;
            this.FamilyNameLabel.Text = "Family Name:";
            // 
            // GivenNamesLabel
            // 
            this.GivenNamesLabel.AutoSize = true;
            this.GivenNamesLabel.Location = new System.Drawing.Point(397, 217);
            this.GivenNamesLabel.Name = "GivenNamesLabel";
            this.GivenNamesLabel.Size = new System.Drawing.Size(74, 13);
            this.GivenNamesLabel.TabIndex = 0;
            this.GivenNamesLabel.Text = "Given Names:";
            // 
            // AccessStatusLabel
            // 
            this.AccessStatusLabel.AutoSize = true;
            this.AccessStatusLabel.Location = new System.Drawing.Point(3, 436);
            this.AccessStatusLabel.Name = "AccessStatusLabel";
            this.AccessStatusLabel.Size = new System.Drawing.Size(78, 13);
            this.AccessStatusLabel.TabIndex = 0;
            this.AccessStatusLabel.Text = "Access Status:";
            // 
            // AdvertisedStatusLabel
            // 
            this.AdvertisedStatusLabel.AutoSize = true;
            this.AdvertisedStatusLabel.Location = new System.Drawing.Point(3, 410);
            this.AdvertisedStatusLabel.Name = "AdvertisedStatusLabel";
            this.AdvertisedStatusLabel.Size = new System.Drawing.Size(93, 13);
            this.AdvertisedStatusLabel.TabIndex = 0;
            this.AdvertisedStatusLabel.Text = "Advertised Status:";
            // 
            // IhiLookupReturnStatusLabel
            // 
            this.IhiLookupReturnStatusLabel.AutoSize = true;
            this.IhiLookupReturnStatusLabel.Location = new System.Drawing.Point(3, 191);
            this.IhiLookupReturnStatusLabel.Name = "IhiLookupReturnStatusLabel";
            this.IhiLookupReturnStatusLabel.Size = new System.Drawing.Size(114, 13);
            this.IhiLookupReturnStatusLabel.TabIndex = 0;
            this.IhiLookupReturnStatusLabel.Text = "Service Return Status:";
            // 
            // IhiLabel
            // 
            this.IhiLabel.AutoSize = true;
            this.IhiLabel.Location = new System.Drawing.Point(3, 217);
            this.IhiLabel.Name = "IhiLabel";
            this.IhiLabel.Size = new System.Drawing.Size(24, 13);
            this.IhiLabel.TabIndex = 0;
            this.IhiLabel.Text = "IHI:";
            // 
            // RegisterUpdatePage
            // 
            this.RegisterUpdatePage.Controls.Add(this.addEpisodeButton);
            this.RegisterUpdatePage.Controls.Add(this.label37);
            this.RegisterUpdatePage.Controls.Add(this.label36);
            this.RegisterUpdatePage.Controls.Add(this.NumberOfEpisodes);
            this.RegisterUpdatePage.Controls.Add(this.tab2FormatXmlcheckBox);
            this.RegisterUpdatePage.Controls.Add(this.splitContainer1);
            this.RegisterUpdatePage.Controls.Add(this.pathReportLabel);
            this.RegisterUpdatePage.Controls.Add(this.pathReportTextBox);
            this.RegisterUpdatePage.Controls.Add(this.pathReportSelectButton);
            this.RegisterUpdatePage.Controls.Add(this.notifyPathButton);
            this.RegisterUpdatePage.Controls.Add(this.notifyPasButton);
            this.RegisterUpdatePage.Location = new System.Drawing.Point(4, 22);
            this.RegisterUpdatePage.Name = "RegisterUpdatePage";
            this.RegisterUpdatePage.Padding = new System.Windows.Forms.Padding(3);
            this.RegisterUpdatePage.Size = new System.Drawing.Size(1208, 687);
            this.RegisterUpdatePage.TabIndex = 0;
            this.RegisterUpdatePage.Text = "Register or Update Patient";
            this.RegisterUpdatePage.UseVisualStyleBackColor = true;
            // 
            // addEpisodeButton
            // 
            this.addEpisodeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addEpisodeButton.Location = new System.Drawing.Point(957, 24);
            this.addEpisodeButton.Name = "addEpisodeButton";
            this.addEpisodeButton.Size = new System.Drawing.Size(108, 23);
            this.addEpisodeButton.TabIndex = 9;
            this.addEpisodeButton.Text = "Add Episode";
            this.addEpisodeButton.UseVisualStyleBackColor = true;
            this.addEpisodeButton.Click += new System.EventHandler(this.addEpisodeButton_Click);
            // 
            // label37
            // 
            this.label37.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(951, 118);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(127, 52);
            this.label37.TabIndex = 8;
            this.label37.Text = "If the pas message has\r\nepisode information, \r\nthis will create backdated\r\nduplic" +
    "ate episodes";
            // 
            // label36
            // 
            this.label36.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(964, 54);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(101, 26);
            this.label36.TabIndex = 7;
            this.label36.Text = "Number of episodes\r\nto create.";
            // 
            // NumberOfEpisodes
            // 
            this.NumberOfEpisodes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.NumberOfEpisodes.Location = new System.Drawing.Point(990, 83);
            this.NumberOfEpisodes.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.NumberOfEpisodes.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NumberOfEpisodes.Name = "NumberOfEpisodes";
            this.NumberOfEpisodes.Size = new System.Drawing.Size(46, 20);
            this.NumberOfEpisodes.TabIndex = 6;
            this.NumberOfEpisodes.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // tab2FormatXmlcheckBox
            // 
            this.tab2FormatXmlcheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tab2FormatXmlcheckBox.AutoSize = true;
            this.tab2FormatXmlcheckBox.Checked = true;
            this.tab2FormatXmlcheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tab2FormatXmlcheckBox.Location = new System.Drawing.Point(944, 575);
            this.tab2FormatXmlcheckBox.Name = "tab2FormatXmlcheckBox";
            this.tab2FormatXmlcheckBox.Size = new System.Drawing.Size(83, 17);
            this.tab2FormatXmlcheckBox.TabIndex = 5;
            this.tab2FormatXmlcheckBox.Text = "Format XML";
            this.tab2FormatXmlcheckBox.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(6, 6);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.hl7ComboBox);
            this.splitContainer1.Panel1.Controls.Add(this.inputBox);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.IhiLookupAuditsGroupBox);
            this.splitContainer1.Panel2.Controls.Add(this.PcehrDataStoreResultsGroupBox);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Panel2.Controls.Add(this.outputBox);
            this.splitContainer1.Size = new System.Drawing.Size(931, 646);
            this.splitContainer1.SplitterDistance = 221;
            this.splitContainer1.TabIndex = 4;
            // 
            // hl7ComboBox
            // 
            this.hl7ComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hl7ComboBox.FormattingEnabled = true;
            this.hl7ComboBox.Location = new System.Drawing.Point(293, 4);
            this.hl7ComboBox.Name = "hl7ComboBox";
            this.hl7ComboBox.Size = new System.Drawing.Size(623, 21);
            this.hl7ComboBox.TabIndex = 3;
            // 
            // inputBox
            // 
            this.inputBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.inputBox.Location = new System.Drawing.Point(0, 31);
            this.inputBox.MaxLength = 3276700;
            this.inputBox.Multiline = true;
            this.inputBox.Name = "inputBox";
            this.inputBox.Size = new System.Drawing.Size(919, 177);
            this.inputBox.TabIndex = 2;
            this.inputBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.inputBox_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(258, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Paste HL7 Message below, or select one from this list";
            // 
            // IhiLookupAuditsGroupBox
            // 
            this.IhiLookupAuditsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.IhiLookupAuditsGroupBox.Controls.Add(this.tab2AuditDataGridView);
            this.IhiLookupAuditsGroupBox.Location = new System.Drawing.Point(10, 314);
            this.IhiLookupAuditsGroupBox.Name = "IhiLookupAuditsGroupBox";
            this.IhiLookupAuditsGroupBox.Size = new System.Drawing.Size(906, 104);
            this.IhiLookupAuditsGroupBox.TabIndex = 3;
            this.IhiLookupAuditsGroupBox.TabStop = false;
            this.IhiLookupAuditsGroupBox.Text = "IHI Lookup Audits";
            // 
            // tab2AuditDataGridView
            // 
            this.tab2AuditDataGridView.AllowUserToAddRows = false;
            this.tab2AuditDataGridView.AllowUserToDeleteRows = false;
            this.tab2AuditDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tab2AuditDataGridView.AutoGenerateColumns = false;
            this.tab2AuditDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tab2AuditDataGridView.DataSource = this.ihiLookupAuditBindingSource;
            this.tab2AuditDataGridView.Location = new System.Drawing.Point(3, 16);
            this.tab2AuditDataGridView.Name = "tab2AuditDataGridView";
            this.tab2AuditDataGridView.ReadOnly = true;
            this.tab2AuditDataGridView.Size = new System.Drawing.Size(900, 85);
            this.tab2AuditDataGridView.TabIndex = 0;
            this.tab2AuditDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tab2AuditDataGridView_CellClick);
            // 
            // ihiLookupAuditBindingSource
            // 
            this.ihiLookupAuditBindingSource.DataSource = this.pcehrDataStoreDataSet;
            this.ihiLookupAuditBindingSource.Position = 0;
            // 
            // PcehrDataStoreResultsGroupBox
            // 
            this.PcehrDataStoreResultsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PcehrDataStoreResultsGroupBox.Controls.Add(this.tab2ValidResultsPanel);
            this.PcehrDataStoreResultsGroupBox.Controls.Add(this.tab2StatusPanel);
            this.PcehrDataStoreResultsGroupBox.Location = new System.Drawing.Point(7, 140);
            this.PcehrDataStoreResultsGroupBox.Name = "PcehrDataStoreResultsGroupBox";
            this.PcehrDataStoreResultsGroupBox.Size = new System.Drawing.Size(912, 167);
            this.PcehrDataStoreResultsGroupBox.TabIndex = 2;
            this.PcehrDataStoreResultsGroupBox.TabStop = false;
            this.PcehrDataStoreResultsGroupBox.Text = "PCEHR Data Store Results";
            // 
            // tab2ValidResultsPanel
            // 
            this.tab2ValidResultsPanel.Controls.Add(this.tab2PcehrAdvertisedLabel);
            this.tab2ValidResultsPanel.Controls.Add(this.label3);
            this.tab2ValidResultsPanel.Controls.Add(this.tab2DateLastValidatedTextBox);
            this.tab2ValidResultsPanel.Controls.Add(this.label11);
            this.tab2ValidResultsPanel.Controls.Add(this.tab2FirstNameTextBox);
            this.tab2ValidResultsPanel.Controls.Add(this.tab2IhiStatusTextBox);
            this.tab2ValidResultsPanel.Controls.Add(this.label8);
            this.tab2ValidResultsPanel.Controls.Add(this.tab2DateOfBirthTextBox);
            this.tab2ValidResultsPanel.Controls.Add(this.label7);
            this.tab2ValidResultsPanel.Controls.Add(this.label10);
            this.tab2ValidResultsPanel.Controls.Add(this.tab2MedicareTextBox);
            this.tab2ValidResultsPanel.Controls.Add(this.tab2SexTextbox);
            this.tab2ValidResultsPanel.Controls.Add(this.tab2IhiTextBox);
            this.tab2ValidResultsPanel.Controls.Add(this.tab2IhiRecordStatusTextBox);
            this.tab2ValidResultsPanel.Controls.Add(this.tab2IrnTextBox);
            this.tab2ValidResultsPanel.Controls.Add(this.label4);
            this.tab2ValidResultsPanel.Controls.Add(this.label6);
            this.tab2ValidResultsPanel.Controls.Add(this.tab2DvaTextBox);
            this.tab2ValidResultsPanel.Controls.Add(this.label9);
            this.tab2ValidResultsPanel.Controls.Add(this.label5);
            this.tab2ValidResultsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab2ValidResultsPanel.Location = new System.Drawing.Point(3, 16);
            this.tab2ValidResultsPanel.Name = "tab2ValidResultsPanel";
            this.tab2ValidResultsPanel.Size = new System.Drawing.Size(906, 148);
            this.tab2ValidResultsPanel.TabIndex = 23;
            // 
            // tab2PcehrAdvertisedLabel
            // 
            this.tab2PcehrAdvertisedLabel.AutoSize = true;
            this.tab2PcehrAdvertisedLabel.Location = new System.Drawing.Point(498, 90);
            this.tab2PcehrAdvertisedLabel.Name = "tab2PcehrAdvertisedLabel";
            this.tab2PcehrAdvertisedLabel.Size = new System.Drawing.Size(0, 13);
            this.tab2PcehrAdvertisedLabel.TabIndex = 25;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(395, 114);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 13);
            this.label3.TabIndex = 24;
            this.label3.Text = "Date Last Validated";
            // 
            // tab2DateLastValidatedTextBox
            // 
            this.tab2DateLastValidatedTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.tab2DateLastValidatedTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tab2DateLastValidatedTextBox.Location = new System.Drawing.Point(501, 111);
            this.tab2DateLastValidatedTextBox.Name = "tab2DateLastValidatedTextBox";
            this.tab2DateLastValidatedTextBox.ReadOnly = true;
            this.tab2DateLastValidatedTextBox.Size = new System.Drawing.Size(192, 20);
            this.tab2DateLastValidatedTextBox.TabIndex = 23;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(441, 67);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(54, 13);
            this.label11.TabIndex = 22;
            this.label11.Text = "IHI Status";
            // 
            // tab2FirstNameTextBox
            // 
            this.tab2FirstNameTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.tab2FirstNameTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tab2FirstNameTextBox.Location = new System.Drawing.Point(85, 12);
            this.tab2FirstNameTextBox.Name = "tab2FirstNameTextBox";
            this.tab2FirstNameTextBox.ReadOnly = true;
            this.tab2FirstNameTextBox.Size = new System.Drawing.Size(192, 20);
            this.tab2FirstNameTextBox.TabIndex = 4;
            // 
            // tab2IhiStatusTextBox
            // 
            this.tab2IhiStatusTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.tab2IhiStatusTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tab2IhiStatusTextBox.Location = new System.Drawing.Point(501, 64);
            this.tab2IhiStatusTextBox.Name = "tab2IhiStatusTextBox";
            this.tab2IhiStatusTextBox.ReadOnly = true;
            this.tab2IhiStatusTextBox.Size = new System.Drawing.Size(192, 20);
            this.tab2IhiStatusTextBox.TabIndex = 21;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(28, 90);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(51, 13);
            this.label8.TabIndex = 14;
            this.label8.Text = "Medicare";
            // 
            // tab2DateOfBirthTextBox
            // 
            this.tab2DateOfBirthTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.tab2DateOfBirthTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tab2DateOfBirthTextBox.Location = new System.Drawing.Point(85, 38);
            this.tab2DateOfBirthTextBox.Name = "tab2DateOfBirthTextBox";
            this.tab2DateOfBirthTextBox.ReadOnly = true;
            this.tab2DateOfBirthTextBox.Size = new System.Drawing.Size(192, 20);
            this.tab2DateOfBirthTextBox.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(474, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(21, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "IHI";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(403, 41);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(92, 13);
            this.label10.TabIndex = 20;
            this.label10.Text = "IHI Record Status";
            // 
            // tab2MedicareTextBox
            // 
            this.tab2MedicareTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.tab2MedicareTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tab2MedicareTextBox.Location = new System.Drawing.Point(85, 90);
            this.tab2MedicareTextBox.Name = "tab2MedicareTextBox";
            this.tab2MedicareTextBox.ReadOnly = true;
            this.tab2MedicareTextBox.Size = new System.Drawing.Size(192, 20);
            this.tab2MedicareTextBox.TabIndex = 15;
            // 
            // tab2SexTextbox
            // 
            this.tab2SexTextbox.BackColor = System.Drawing.SystemColors.Window;
            this.tab2SexTextbox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tab2SexTextbox.Location = new System.Drawing.Point(85, 64);
            this.tab2SexTextbox.Name = "tab2SexTextbox";
            this.tab2SexTextbox.ReadOnly = true;
            this.tab2SexTextbox.Size = new System.Drawing.Size(192, 20);
            this.tab2SexTextbox.TabIndex = 6;
            // 
            // tab2IhiTextBox
            // 
            this.tab2IhiTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.tab2IhiTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tab2IhiTextBox.Location = new System.Drawing.Point(501, 12);
            this.tab2IhiTextBox.Name = "tab2IhiTextBox";
            this.tab2IhiTextBox.ReadOnly = true;
            this.tab2IhiTextBox.Size = new System.Drawing.Size(192, 20);
            this.tab2IhiTextBox.TabIndex = 10;
            // 
            // tab2IhiRecordStatusTextBox
            // 
            this.tab2IhiRecordStatusTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.tab2IhiRecordStatusTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tab2IhiRecordStatusTextBox.Location = new System.Drawing.Point(501, 38);
            this.tab2IhiRecordStatusTextBox.Name = "tab2IhiRecordStatusTextBox";
            this.tab2IhiRecordStatusTextBox.ReadOnly = true;
            this.tab2IhiRecordStatusTextBox.Size = new System.Drawing.Size(192, 20);
            this.tab2IhiRecordStatusTextBox.TabIndex = 19;
            // 
            // tab2IrnTextBox
            // 
            this.tab2IrnTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.tab2IrnTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tab2IrnTextBox.Location = new System.Drawing.Point(283, 90);
            this.tab2IrnTextBox.Name = "tab2IrnTextBox";
            this.tab2IrnTextBox.ReadOnly = true;
            this.tab2IrnTextBox.Size = new System.Drawing.Size(31, 20);
            this.tab2IrnTextBox.TabIndex = 16;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(44, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Name";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(54, 67);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(25, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = "Sex";
            // 
            // tab2DvaTextBox
            // 
            this.tab2DvaTextBox.Location = new System.Drawing.Point(85, 115);
            this.tab2DvaTextBox.Name = "tab2DvaTextBox";
            this.tab2DvaTextBox.Size = new System.Drawing.Size(192, 20);
            this.tab2DvaTextBox.TabIndex = 18;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(50, 118);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 13);
            this.label9.TabIndex = 17;
            this.label9.Text = "DVA";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 41);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Date Of Birth";
            // 
            // tab2StatusPanel
            // 
            this.tab2StatusPanel.Controls.Add(this.tab2StatusLabel);
            this.tab2StatusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab2StatusPanel.Location = new System.Drawing.Point(3, 16);
            this.tab2StatusPanel.Name = "tab2StatusPanel";
            this.tab2StatusPanel.Size = new System.Drawing.Size(906, 148);
            this.tab2StatusPanel.TabIndex = 2;
            // 
            // tab2StatusLabel
            // 
            this.tab2StatusLabel.AutoSize = true;
            this.tab2StatusLabel.Location = new System.Drawing.Point(91, 26);
            this.tab2StatusLabel.Name = "tab2StatusLabel";
            this.tab2StatusLabel.Size = new System.Drawing.Size(204, 13);
            this.tab2StatusLabel.TabIndex = 0;
            this.tab2StatusLabel.Text = "Wating for PAS message to be processed";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Message Response";
            // 
            // outputBox
            // 
            this.outputBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.outputBox.Location = new System.Drawing.Point(-3, 32);
            this.outputBox.Multiline = true;
            this.outputBox.Name = "outputBox";
            this.outputBox.ReadOnly = true;
            this.outputBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.outputBox.Size = new System.Drawing.Size(925, 102);
            this.outputBox.TabIndex = 1;
            this.outputBox.WordWrap = false;
            // 
            // pathReportLabel
            // 
            this.pathReportLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pathReportLabel.AutoSize = true;
            this.pathReportLabel.Location = new System.Drawing.Point(954, 237);
            this.pathReportLabel.Name = "pathReportLabel";
            this.pathReportLabel.Size = new System.Drawing.Size(66, 13);
            this.pathReportLabel.TabIndex = 10;
            this.pathReportLabel.Text = "Report PDF:";
            // 
            // pathReportTextBox
            // 
            this.pathReportTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pathReportTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.pathReportTextBox.Location = new System.Drawing.Point(957, 253);
            this.pathReportTextBox.Name = "pathReportTextBox";
            this.pathReportTextBox.ReadOnly = true;
            this.pathReportTextBox.Size = new System.Drawing.Size(79, 20);
            this.pathReportTextBox.TabIndex = 11;
            // 
            // pathReportSelectButton
            // 
            this.pathReportSelectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pathReportSelectButton.Location = new System.Drawing.Point(1042, 251);
            this.pathReportSelectButton.Name = "pathReportSelectButton";
            this.pathReportSelectButton.Size = new System.Drawing.Size(26, 23);
            this.pathReportSelectButton.TabIndex = 12;
            this.pathReportSelectButton.Text = "...";
            this.pathReportSelectButton.UseVisualStyleBackColor = true;
            this.pathReportSelectButton.Click += new System.EventHandler(this.pathReportSelectButton_Click);
            // 
            // notifyPathButton
            // 
            this.notifyPathButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.notifyPathButton.Location = new System.Drawing.Point(957, 279);
            this.notifyPathButton.Name = "notifyPathButton";
            this.notifyPathButton.Size = new System.Drawing.Size(111, 23);
            this.notifyPathButton.TabIndex = 3;
            this.notifyPathButton.Text = "Send Pathology";
            this.notifyPathButton.UseVisualStyleBackColor = true;
            this.notifyPathButton.Click += new System.EventHandler(this.notifyPathButton_Click);
            // 
            // notifyPasButton
            // 
            this.notifyPasButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.notifyPasButton.Location = new System.Drawing.Point(957, 206);
            this.notifyPasButton.Name = "notifyPasButton";
            this.notifyPasButton.Size = new System.Drawing.Size(111, 23);
            this.notifyPasButton.TabIndex = 2;
            this.notifyPasButton.Text = "Send PAS";
            this.notifyPasButton.UseVisualStyleBackColor = true;
            this.notifyPasButton.Click += new System.EventHandler(this.notifyPasButton_Click);
            // 
            // AuthenticationPage
            // 
            this.AuthenticationPage.Controls.Add(this.cmbAccessingHpio);
            this.AuthenticationPage.Controls.Add(this.lblAccessingHpio);
            this.AuthenticationPage.Controls.Add(this.HpiILabel);
            this.AuthenticationPage.Controls.Add(this.DomainLabel);
            this.AuthenticationPage.Controls.Add(this.LoginLabel);
            this.AuthenticationPage.Controls.Add(this.NameLabel);
            this.AuthenticationPage.Controls.Add(this.HpiITextBox);
            this.AuthenticationPage.Controls.Add(this.DomainTextBox);
            this.AuthenticationPage.Controls.Add(this.LoginTextBox);
            this.AuthenticationPage.Controls.Add(this.NameTextBox);
            this.AuthenticationPage.Controls.Add(this.RoleLabel);
            this.AuthenticationPage.Controls.Add(this.AuthorisedEmployeeButton);
            this.AuthenticationPage.Controls.Add(this.HealthProviderIndividualButton);
            this.AuthenticationPage.Controls.Add(this.InteractiveUserButton);
            this.AuthenticationPage.Controls.Add(this.environmentComboBox);
            this.AuthenticationPage.Controls.Add(this.EnvironmentLabel);
            this.AuthenticationPage.Location = new System.Drawing.Point(4, 22);
            this.AuthenticationPage.Name = "AuthenticationPage";
            this.AuthenticationPage.Padding = new System.Windows.Forms.Padding(3);
            this.AuthenticationPage.Size = new System.Drawing.Size(1208, 687);
            this.AuthenticationPage.TabIndex = 1;
            this.AuthenticationPage.Text = "Authentication";
            this.AuthenticationPage.UseVisualStyleBackColor = true;
            // 
            // cmbAccessingHpio
            // 
            this.cmbAccessingHpio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbAccessingHpio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAccessingHpio.FormattingEnabled = true;
            this.cmbAccessingHpio.Location = new System.Drawing.Point(177, 204);
            this.cmbAccessingHpio.Name = "cmbAccessingHpio";
            this.cmbAccessingHpio.Size = new System.Drawing.Size(889, 21);
            this.cmbAccessingHpio.TabIndex = 13;
            this.cmbAccessingHpio.SelectedIndexChanged += new System.EventHandler(this.cmbAccessingHpio_SelectedIndexChanged);
            // 
            // lblAccessingHpio
            // 
            this.lblAccessingHpio.AutoSize = true;
            this.lblAccessingHpio.Location = new System.Drawing.Point(6, 207);
            this.lblAccessingHpio.Name = "lblAccessingHpio";
            this.lblAccessingHpio.Size = new System.Drawing.Size(91, 13);
            this.lblAccessingHpio.TabIndex = 12;
            this.lblAccessingHpio.Text = "Accessing HPI-O:";
            // 
            // HpiILabel
            // 
            this.HpiILabel.AutoSize = true;
            this.HpiILabel.Location = new System.Drawing.Point(6, 181);
            this.HpiILabel.Name = "HpiILabel";
            this.HpiILabel.Size = new System.Drawing.Size(59, 13);
            this.HpiILabel.TabIndex = 11;
            this.HpiILabel.Text = "User HPI-I:";
            // 
            // DomainLabel
            // 
            this.DomainLabel.AutoSize = true;
            this.DomainLabel.Location = new System.Drawing.Point(6, 155);
            this.DomainLabel.Name = "DomainLabel";
            this.DomainLabel.Size = new System.Drawing.Size(71, 13);
            this.DomainLabel.TabIndex = 11;
            this.DomainLabel.Text = "User Domain:";
            // 
            // LoginLabel
            // 
            this.LoginLabel.AutoSize = true;
            this.LoginLabel.Location = new System.Drawing.Point(6, 129);
            this.LoginLabel.Name = "LoginLabel";
            this.LoginLabel.Size = new System.Drawing.Size(61, 13);
            this.LoginLabel.TabIndex = 11;
            this.LoginLabel.Text = "User Login:";
            // 
            // NameLabel
            // 
            this.NameLabel.AutoSize = true;
            this.NameLabel.Location = new System.Drawing.Point(6, 103);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(63, 13);
            this.NameLabel.TabIndex = 11;
            this.NameLabel.Text = "User Name:";
            // 
            // HpiITextBox
            // 
            this.HpiITextBox.Location = new System.Drawing.Point(177, 178);
            this.HpiITextBox.Name = "HpiITextBox";
            this.HpiITextBox.Size = new System.Drawing.Size(440, 20);
            this.HpiITextBox.TabIndex = 10;
            // 
            // DomainTextBox
            // 
            this.DomainTextBox.Location = new System.Drawing.Point(177, 152);
            this.DomainTextBox.Name = "DomainTextBox";
            this.DomainTextBox.Size = new System.Drawing.Size(440, 20);
            this.DomainTextBox.TabIndex = 10;
            this.DomainTextBox.Text = "hospital.example";
            // 
            // LoginTextBox
            // 
            this.LoginTextBox.Location = new System.Drawing.Point(177, 126);
            this.LoginTextBox.Name = "LoginTextBox";
            this.LoginTextBox.Size = new System.Drawing.Size(440, 20);
            this.LoginTextBox.TabIndex = 10;
            this.LoginTextBox.Text = "first.last";
            // 
            // NameTextBox
            // 
            this.NameTextBox.Location = new System.Drawing.Point(177, 100);
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.Size = new System.Drawing.Size(440, 20);
            this.NameTextBox.TabIndex = 10;
            this.NameTextBox.Text = "First Last";
            // 
            // RoleLabel
            // 
            this.RoleLabel.AutoSize = true;
            this.RoleLabel.Location = new System.Drawing.Point(6, 77);
            this.RoleLabel.Name = "RoleLabel";
            this.RoleLabel.Size = new System.Drawing.Size(57, 13);
            this.RoleLabel.TabIndex = 9;
            this.RoleLabel.Text = "User Role:";
            // 
            // AuthorisedEmployeeButton
            // 
            this.AuthorisedEmployeeButton.AutoSize = true;
            this.AuthorisedEmployeeButton.Location = new System.Drawing.Point(493, 77);
            this.AuthorisedEmployeeButton.Name = "AuthorisedEmployeeButton";
            this.AuthorisedEmployeeButton.Size = new System.Drawing.Size(241, 17);
            this.AuthorisedEmployeeButton.TabIndex = 8;
            this.AuthorisedEmployeeButton.Text = "Authorised Employee for Background Process";
            this.AuthorisedEmployeeButton.UseVisualStyleBackColor = true;
            this.AuthorisedEmployeeButton.CheckedChanged += new System.EventHandler(this.AuthorisedEmployeeButton_CheckedChanged);
            // 
            // HealthProviderIndividualButton
            // 
            this.HealthProviderIndividualButton.AutoSize = true;
            this.HealthProviderIndividualButton.Location = new System.Drawing.Point(317, 77);
            this.HealthProviderIndividualButton.Name = "HealthProviderIndividualButton";
            this.HealthProviderIndividualButton.Size = new System.Drawing.Size(146, 17);
            this.HealthProviderIndividualButton.TabIndex = 8;
            this.HealthProviderIndividualButton.Text = "Health Provider Individual";
            this.HealthProviderIndividualButton.UseVisualStyleBackColor = true;
            this.HealthProviderIndividualButton.CheckedChanged += new System.EventHandler(this.HealthProviderIndividualButton_CheckedChanged);
            // 
            // InteractiveUserButton
            // 
            this.InteractiveUserButton.AutoSize = true;
            this.InteractiveUserButton.Location = new System.Drawing.Point(177, 77);
            this.InteractiveUserButton.Name = "InteractiveUserButton";
            this.InteractiveUserButton.Size = new System.Drawing.Size(100, 17);
            this.InteractiveUserButton.TabIndex = 8;
            this.InteractiveUserButton.Text = "Interactive User";
            this.InteractiveUserButton.UseVisualStyleBackColor = true;
            this.InteractiveUserButton.CheckedChanged += new System.EventHandler(this.InteractiveUserButton_CheckedChanged);
            // 
            // environmentComboBox
            // 
            this.environmentComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.environmentComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.environmentComboBox.FormattingEnabled = true;
            this.environmentComboBox.Location = new System.Drawing.Point(177, 20);
            this.environmentComboBox.Name = "environmentComboBox";
            this.environmentComboBox.Size = new System.Drawing.Size(889, 21);
            this.environmentComboBox.TabIndex = 6;
            this.environmentComboBox.SelectedIndexChanged += new System.EventHandler(this.environmentComboBox_SelectedIndexChanged);
            // 
            // EnvironmentLabel
            // 
            this.EnvironmentLabel.AutoSize = true;
            this.EnvironmentLabel.Location = new System.Drawing.Point(6, 23);
            this.EnvironmentLabel.Name = "EnvironmentLabel";
            this.EnvironmentLabel.Size = new System.Drawing.Size(69, 13);
            this.EnvironmentLabel.TabIndex = 7;
            this.EnvironmentLabel.Text = "Environment:";
            // 
            // HipsTestHarnessTabControl
            // 
            this.HipsTestHarnessTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.HipsTestHarnessTabControl.Controls.Add(this.AuthenticationPage);
            this.HipsTestHarnessTabControl.Controls.Add(this.RegisterUpdatePage);
            this.HipsTestHarnessTabControl.Controls.Add(this.CheckPcehrPage);
            this.HipsTestHarnessTabControl.Controls.Add(this.RecordConsentPage);
            this.HipsTestHarnessTabControl.Controls.Add(this.CreateDocPage);
            this.HipsTestHarnessTabControl.Controls.Add(this.SendDocPage);
            this.HipsTestHarnessTabControl.Controls.Add(this.UploadSupersedePage);
            this.HipsTestHarnessTabControl.Controls.Add(this.RemoveDocumentPage);
            this.HipsTestHarnessTabControl.Controls.Add(this.GainAccessPage);
            this.HipsTestHarnessTabControl.Controls.Add(this.DocListPage);
            this.HipsTestHarnessTabControl.Controls.Add(this.DownloadDocumentPage);
            this.HipsTestHarnessTabControl.Controls.Add(this.ChangeHistoryPage);
            this.HipsTestHarnessTabControl.Controls.Add(this.PcehrViewPage);
            this.HipsTestHarnessTabControl.Controls.Add(this.ProviderSearchPage);
            this.HipsTestHarnessTabControl.Location = new System.Drawing.Point(3, 2);
            this.HipsTestHarnessTabControl.Name = "HipsTestHarnessTabControl";
            this.HipsTestHarnessTabControl.SelectedIndex = 0;
            this.HipsTestHarnessTabControl.ShowToolTips = true;
            this.HipsTestHarnessTabControl.Size = new System.Drawing.Size(1216, 713);
            this.HipsTestHarnessTabControl.TabIndex = 8;
            this.HipsTestHarnessTabControl.SelectedIndexChanged += new System.EventHandler(this.HipsTestHarnessTabControl_SelectedIndexChanged);
            // 
            // CreateDocPage
            // 
            this.CreateDocPage.Controls.Add(this.CreateDocCreateAndUploadButton);
            this.CreateDocPage.Controls.Add(this.RedStarLabel);
            this.CreateDocPage.Controls.Add(this.CreateDocCreateCdaDocumentButton);
            this.CreateDocPage.Controls.Add(this.CreateDocStatusTextBox);
            this.CreateDocPage.Controls.Add(this.CreateDocStatusLabel);
            this.CreateDocPage.Controls.Add(this.CreateDocAuthorGroupBox);
            this.CreateDocPage.Controls.Add(this.CreateDocDocumentGroupBox);
            this.CreateDocPage.Controls.Add(this.CreateDocEncounterPeriodGroupBox);
            this.CreateDocPage.Controls.Add(this.CreateDocPatientComboBox);
            this.CreateDocPage.Controls.Add(this.CreateDocPatientLabel);
            this.CreateDocPage.Location = new System.Drawing.Point(4, 22);
            this.CreateDocPage.Name = "CreateDocPage";
            this.CreateDocPage.Size = new System.Drawing.Size(1208, 687);
            this.CreateDocPage.TabIndex = 11;
            this.CreateDocPage.Text = "Create Doc";
            this.CreateDocPage.UseVisualStyleBackColor = true;
            // 
            // CreateDocCreateAndUploadButton
            // 
            this.CreateDocCreateAndUploadButton.Location = new System.Drawing.Point(42, 476);
            this.CreateDocCreateAndUploadButton.Name = "CreateDocCreateAndUploadButton";
            this.CreateDocCreateAndUploadButton.Size = new System.Drawing.Size(141, 23);
            this.CreateDocCreateAndUploadButton.TabIndex = 15;
            this.CreateDocCreateAndUploadButton.Text = "Create and Upload";
            this.CreateDocCreateAndUploadButton.UseVisualStyleBackColor = true;
            this.CreateDocCreateAndUploadButton.Click += new System.EventHandler(this.CreateDocCreateAndUploadButton_Click);
            // 
            // RedStarLabel
            // 
            this.RedStarLabel.AutoSize = true;
            this.RedStarLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RedStarLabel.ForeColor = System.Drawing.Color.Red;
            this.RedStarLabel.Location = new System.Drawing.Point(78, 22);
            this.RedStarLabel.Name = "RedStarLabel";
            this.RedStarLabel.Size = new System.Drawing.Size(13, 16);
            this.RedStarLabel.TabIndex = 14;
            this.RedStarLabel.Text = "*";
            // 
            // CreateDocCreateCdaDocumentButton
            // 
            this.CreateDocCreateCdaDocumentButton.Enabled = false;
            this.CreateDocCreateCdaDocumentButton.Location = new System.Drawing.Point(42, 427);
            this.CreateDocCreateCdaDocumentButton.Name = "CreateDocCreateCdaDocumentButton";
            this.CreateDocCreateCdaDocumentButton.Size = new System.Drawing.Size(141, 23);
            this.CreateDocCreateCdaDocumentButton.TabIndex = 13;
            this.CreateDocCreateCdaDocumentButton.Text = "Create CDA Document";
            this.CreateDocCreateCdaDocumentButton.UseVisualStyleBackColor = true;
            this.CreateDocCreateCdaDocumentButton.Click += new System.EventHandler(this.CreateDocCreateCdaDocumentButton_Click);
            // 
            // CreateDocStatusTextBox
            // 
            this.CreateDocStatusTextBox.Location = new System.Drawing.Point(198, 395);
            this.CreateDocStatusTextBox.Multiline = true;
            this.CreateDocStatusTextBox.Name = "CreateDocStatusTextBox";
            this.CreateDocStatusTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.CreateDocStatusTextBox.Size = new System.Drawing.Size(717, 136);
            this.CreateDocStatusTextBox.TabIndex = 12;
            // 
            // CreateDocStatusLabel
            // 
            this.CreateDocStatusLabel.AutoSize = true;
            this.CreateDocStatusLabel.Location = new System.Drawing.Point(195, 379);
            this.CreateDocStatusLabel.Name = "CreateDocStatusLabel";
            this.CreateDocStatusLabel.Size = new System.Drawing.Size(40, 13);
            this.CreateDocStatusLabel.TabIndex = 11;
            this.CreateDocStatusLabel.Text = "Status:";
            // 
            // CreateDocAuthorGroupBox
            // 
            this.CreateDocAuthorGroupBox.Controls.Add(this.CreateDocTypeRadioButton2);
            this.CreateDocAuthorGroupBox.Controls.Add(this.CreateDocTypeRadioButton1);
            this.CreateDocAuthorGroupBox.Controls.Add(this.label90);
            this.CreateDocAuthorGroupBox.Controls.Add(this.CreateDocAuthorTypeLabel);
            this.CreateDocAuthorGroupBox.Controls.Add(this.CreateDocAuthorSuffixTextBox);
            this.CreateDocAuthorGroupBox.Controls.Add(this.CreateDocAuthorTitleTextBox);
            this.CreateDocAuthorGroupBox.Controls.Add(this.CreateDocAuthorSuffixLabel);
            this.CreateDocAuthorGroupBox.Controls.Add(this.CreateDocAuthorTitleLabel);
            this.CreateDocAuthorGroupBox.Controls.Add(this.label87);
            this.CreateDocAuthorGroupBox.Controls.Add(this.label86);
            this.CreateDocAuthorGroupBox.Controls.Add(this.label85);
            this.CreateDocAuthorGroupBox.Controls.Add(this.CreateDocAuthorLocalIdentifierTextBox);
            this.CreateDocAuthorGroupBox.Controls.Add(this.CreateDocAuthorGivenNameTextBox);
            this.CreateDocAuthorGroupBox.Controls.Add(this.CreateDocAuthorFamilyNameTextBox);
            this.CreateDocAuthorGroupBox.Controls.Add(this.CreateDocLocalIdentifierLabel);
            this.CreateDocAuthorGroupBox.Controls.Add(this.CreateDocAuthorGivenNameLabel);
            this.CreateDocAuthorGroupBox.Controls.Add(this.CreateDocAuthorFamilyNameLabel);
            this.CreateDocAuthorGroupBox.Location = new System.Drawing.Point(42, 177);
            this.CreateDocAuthorGroupBox.Name = "CreateDocAuthorGroupBox";
            this.CreateDocAuthorGroupBox.Size = new System.Drawing.Size(351, 187);
            this.CreateDocAuthorGroupBox.TabIndex = 9;
            this.CreateDocAuthorGroupBox.TabStop = false;
            this.CreateDocAuthorGroupBox.Text = "Document Author";
            // 
            // CreateDocTypeRadioButton2
            // 
            this.CreateDocTypeRadioButton2.AutoSize = true;
            this.CreateDocTypeRadioButton2.Location = new System.Drawing.Point(186, 157);
            this.CreateDocTypeRadioButton2.Name = "CreateDocTypeRadioButton2";
            this.CreateDocTypeRadioButton2.Size = new System.Drawing.Size(94, 17);
            this.CreateDocTypeRadioButton2.TabIndex = 25;
            this.CreateDocTypeRadioButton2.TabStop = true;
            this.CreateDocTypeRadioButton2.Text = "Local Identifier";
            this.CreateDocTypeRadioButton2.UseVisualStyleBackColor = true;
            // 
            // CreateDocTypeRadioButton1
            // 
            this.CreateDocTypeRadioButton1.AutoSize = true;
            this.CreateDocTypeRadioButton1.Location = new System.Drawing.Point(104, 157);
            this.CreateDocTypeRadioButton1.Name = "CreateDocTypeRadioButton1";
            this.CreateDocTypeRadioButton1.Size = new System.Drawing.Size(49, 17);
            this.CreateDocTypeRadioButton1.TabIndex = 24;
            this.CreateDocTypeRadioButton1.TabStop = true;
            this.CreateDocTypeRadioButton1.Text = "HPI-I";
            this.CreateDocTypeRadioButton1.UseVisualStyleBackColor = true;
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label90.ForeColor = System.Drawing.Color.Red;
            this.label90.Location = new System.Drawing.Point(55, 157);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(13, 16);
            this.label90.TabIndex = 17;
            this.label90.Text = "*";
            // 
            // CreateDocAuthorTypeLabel
            // 
            this.CreateDocAuthorTypeLabel.AutoSize = true;
            this.CreateDocAuthorTypeLabel.Location = new System.Drawing.Point(20, 159);
            this.CreateDocAuthorTypeLabel.Name = "CreateDocAuthorTypeLabel";
            this.CreateDocAuthorTypeLabel.Size = new System.Drawing.Size(34, 13);
            this.CreateDocAuthorTypeLabel.TabIndex = 23;
            this.CreateDocAuthorTypeLabel.Text = "Type:";
            // 
            // CreateDocAuthorSuffixTextBox
            // 
            this.CreateDocAuthorSuffixTextBox.Location = new System.Drawing.Point(104, 105);
            this.CreateDocAuthorSuffixTextBox.Name = "CreateDocAuthorSuffixTextBox";
            this.CreateDocAuthorSuffixTextBox.Size = new System.Drawing.Size(235, 20);
            this.CreateDocAuthorSuffixTextBox.TabIndex = 22;
            // 
            // CreateDocAuthorTitleTextBox
            // 
            this.CreateDocAuthorTitleTextBox.Location = new System.Drawing.Point(104, 79);
            this.CreateDocAuthorTitleTextBox.Name = "CreateDocAuthorTitleTextBox";
            this.CreateDocAuthorTitleTextBox.Size = new System.Drawing.Size(235, 20);
            this.CreateDocAuthorTitleTextBox.TabIndex = 21;
            // 
            // CreateDocAuthorSuffixLabel
            // 
            this.CreateDocAuthorSuffixLabel.AutoSize = true;
            this.CreateDocAuthorSuffixLabel.Location = new System.Drawing.Point(18, 108);
            this.CreateDocAuthorSuffixLabel.Name = "CreateDocAuthorSuffixLabel";
            this.CreateDocAuthorSuffixLabel.Size = new System.Drawing.Size(36, 13);
            this.CreateDocAuthorSuffixLabel.TabIndex = 20;
            this.CreateDocAuthorSuffixLabel.Text = "Suffix:";
            // 
            // CreateDocAuthorTitleLabel
            // 
            this.CreateDocAuthorTitleLabel.AutoSize = true;
            this.CreateDocAuthorTitleLabel.Location = new System.Drawing.Point(18, 82);
            this.CreateDocAuthorTitleLabel.Name = "CreateDocAuthorTitleLabel";
            this.CreateDocAuthorTitleLabel.Size = new System.Drawing.Size(30, 13);
            this.CreateDocAuthorTitleLabel.TabIndex = 19;
            this.CreateDocAuthorTitleLabel.Text = "Title:";
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label87.ForeColor = System.Drawing.Color.Red;
            this.label87.Location = new System.Drawing.Point(73, 132);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(13, 16);
            this.label87.TabIndex = 18;
            this.label87.Text = "*";
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label86.ForeColor = System.Drawing.Color.Red;
            this.label86.Location = new System.Drawing.Point(85, 54);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(13, 16);
            this.label86.TabIndex = 17;
            this.label86.Text = "*";
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label85.ForeColor = System.Drawing.Color.Red;
            this.label85.Location = new System.Drawing.Point(87, 30);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(13, 16);
            this.label85.TabIndex = 17;
            this.label85.Text = "*";
            // 
            // CreateDocAuthorLocalIdentifierTextBox
            // 
            this.CreateDocAuthorLocalIdentifierTextBox.Location = new System.Drawing.Point(104, 131);
            this.CreateDocAuthorLocalIdentifierTextBox.Name = "CreateDocAuthorLocalIdentifierTextBox";
            this.CreateDocAuthorLocalIdentifierTextBox.Size = new System.Drawing.Size(235, 20);
            this.CreateDocAuthorLocalIdentifierTextBox.TabIndex = 5;
            // 
            // CreateDocAuthorGivenNameTextBox
            // 
            this.CreateDocAuthorGivenNameTextBox.Location = new System.Drawing.Point(104, 53);
            this.CreateDocAuthorGivenNameTextBox.Name = "CreateDocAuthorGivenNameTextBox";
            this.CreateDocAuthorGivenNameTextBox.Size = new System.Drawing.Size(235, 20);
            this.CreateDocAuthorGivenNameTextBox.TabIndex = 4;
            // 
            // CreateDocAuthorFamilyNameTextBox
            // 
            this.CreateDocAuthorFamilyNameTextBox.Location = new System.Drawing.Point(104, 27);
            this.CreateDocAuthorFamilyNameTextBox.Name = "CreateDocAuthorFamilyNameTextBox";
            this.CreateDocAuthorFamilyNameTextBox.Size = new System.Drawing.Size(235, 20);
            this.CreateDocAuthorFamilyNameTextBox.TabIndex = 3;
            // 
            // CreateDocLocalIdentifierLabel
            // 
            this.CreateDocLocalIdentifierLabel.AutoSize = true;
            this.CreateDocLocalIdentifierLabel.Location = new System.Drawing.Point(18, 134);
            this.CreateDocLocalIdentifierLabel.Name = "CreateDocLocalIdentifierLabel";
            this.CreateDocLocalIdentifierLabel.Size = new System.Drawing.Size(50, 13);
            this.CreateDocLocalIdentifierLabel.TabIndex = 2;
            this.CreateDocLocalIdentifierLabel.Text = "Identifier:";
            // 
            // CreateDocAuthorGivenNameLabel
            // 
            this.CreateDocAuthorGivenNameLabel.AutoSize = true;
            this.CreateDocAuthorGivenNameLabel.Location = new System.Drawing.Point(18, 56);
            this.CreateDocAuthorGivenNameLabel.Name = "CreateDocAuthorGivenNameLabel";
            this.CreateDocAuthorGivenNameLabel.Size = new System.Drawing.Size(69, 13);
            this.CreateDocAuthorGivenNameLabel.TabIndex = 1;
            this.CreateDocAuthorGivenNameLabel.Text = "Given Name:";
            // 
            // CreateDocAuthorFamilyNameLabel
            // 
            this.CreateDocAuthorFamilyNameLabel.AutoSize = true;
            this.CreateDocAuthorFamilyNameLabel.Location = new System.Drawing.Point(18, 30);
            this.CreateDocAuthorFamilyNameLabel.Name = "CreateDocAuthorFamilyNameLabel";
            this.CreateDocAuthorFamilyNameLabel.Size = new System.Drawing.Size(70, 13);
            this.CreateDocAuthorFamilyNameLabel.TabIndex = 0;
            this.CreateDocAuthorFamilyNameLabel.Text = "Family Name:";
            // 
            // CreateDocDocumentGroupBox
            // 
            this.CreateDocDocumentGroupBox.Controls.Add(this.label88);
            this.CreateDocDocumentGroupBox.Controls.Add(this.CreateDocAttachmentsDataGridView);
            this.CreateDocDocumentGroupBox.Controls.Add(this.label81);
            this.CreateDocDocumentGroupBox.Controls.Add(this.label80);
            this.CreateDocDocumentGroupBox.Controls.Add(this.CreateDocAttachmentLabel);
            this.CreateDocDocumentGroupBox.Controls.Add(this.CreateDocRemoveAttachmentButton);
            this.CreateDocDocumentGroupBox.Controls.Add(this.CreateDocAddAttachmentButton);
            this.CreateDocDocumentGroupBox.Controls.Add(this.label83);
            this.CreateDocDocumentGroupBox.Controls.Add(this.label84);
            this.CreateDocDocumentGroupBox.Controls.Add(this.label82);
            this.CreateDocDocumentGroupBox.Controls.Add(this.CreateDocSelectDocumentLabel);
            this.CreateDocDocumentGroupBox.Controls.Add(this.CreateDocModeOfSeparationComboBox);
            this.CreateDocDocumentGroupBox.Controls.Add(this.CreateDocCreationDateTimePicker);
            this.CreateDocDocumentGroupBox.Controls.Add(this.CreateDocModeOfSeparationLabel);
            this.CreateDocDocumentGroupBox.Controls.Add(this.CreateDocDocumentStatusComboBox);
            this.CreateDocDocumentGroupBox.Controls.Add(this.CreateDocSpecialtyTextBox);
            this.CreateDocDocumentGroupBox.Controls.Add(this.CreateDocSpecialtyLabel);
            this.CreateDocDocumentGroupBox.Controls.Add(this.CreateDocDocumentCreationLabel);
            this.CreateDocDocumentGroupBox.Controls.Add(this.CreateDocDocumentStatusLabel);
            this.CreateDocDocumentGroupBox.Controls.Add(this.CreateDocDocumentTextBox);
            this.CreateDocDocumentGroupBox.Controls.Add(this.CreateDocSelectDocumentButton);
            this.CreateDocDocumentGroupBox.Location = new System.Drawing.Point(491, 22);
            this.CreateDocDocumentGroupBox.Name = "CreateDocDocumentGroupBox";
            this.CreateDocDocumentGroupBox.Size = new System.Drawing.Size(424, 342);
            this.CreateDocDocumentGroupBox.TabIndex = 8;
            this.CreateDocDocumentGroupBox.TabStop = false;
            this.CreateDocDocumentGroupBox.Text = "Discharge Summary";
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label88.ForeColor = System.Drawing.Color.Red;
            this.label88.Location = new System.Drawing.Point(103, 114);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(13, 16);
            this.label88.TabIndex = 24;
            this.label88.Text = "*";
            // 
            // CreateDocAttachmentsDataGridView
            // 
            this.CreateDocAttachmentsDataGridView.AllowUserToAddRows = false;
            this.CreateDocAttachmentsDataGridView.AllowUserToDeleteRows = false;
            this.CreateDocAttachmentsDataGridView.AutoGenerateColumns = false;
            this.CreateDocAttachmentsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CreateDocAttachmentsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn14,
            this.filePathDataGridViewTextBoxColumn1,
            this.fileSizeDataGridViewTextBoxColumn1,
            this.contentsDataGridViewImageColumn1});
            this.CreateDocAttachmentsDataGridView.DataSource = this.CreateDocAttachmentBindingSource;
            this.CreateDocAttachmentsDataGridView.Location = new System.Drawing.Point(6, 234);
            this.CreateDocAttachmentsDataGridView.Name = "CreateDocAttachmentsDataGridView";
            this.CreateDocAttachmentsDataGridView.RowHeadersVisible = false;
            this.CreateDocAttachmentsDataGridView.Size = new System.Drawing.Size(412, 102);
            this.CreateDocAttachmentsDataGridView.TabIndex = 23;
            // 
            // dataGridViewTextBoxColumn14
            // 
            this.dataGridViewTextBoxColumn14.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn14.DataPropertyName = "Filename";
            this.dataGridViewTextBoxColumn14.HeaderText = "Filename";
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.ReadOnly = true;
            // 
            // filePathDataGridViewTextBoxColumn1
            // 
            this.filePathDataGridViewTextBoxColumn1.DataPropertyName = "FilePath";
            this.filePathDataGridViewTextBoxColumn1.HeaderText = "FilePath";
            this.filePathDataGridViewTextBoxColumn1.Name = "filePathDataGridViewTextBoxColumn1";
            this.filePathDataGridViewTextBoxColumn1.ReadOnly = true;
            this.filePathDataGridViewTextBoxColumn1.Visible = false;
            // 
            // fileSizeDataGridViewTextBoxColumn1
            // 
            this.fileSizeDataGridViewTextBoxColumn1.DataPropertyName = "FileSize";
            dataGridViewCellStyle109.Format = "0,000 bytes";
            this.fileSizeDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle109;
            this.fileSizeDataGridViewTextBoxColumn1.HeaderText = "Size";
            this.fileSizeDataGridViewTextBoxColumn1.Name = "fileSizeDataGridViewTextBoxColumn1";
            this.fileSizeDataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // contentsDataGridViewImageColumn1
            // 
            this.contentsDataGridViewImageColumn1.DataPropertyName = "Contents";
            this.contentsDataGridViewImageColumn1.HeaderText = "Contents";
            this.contentsDataGridViewImageColumn1.Name = "contentsDataGridViewImageColumn1";
            this.contentsDataGridViewImageColumn1.ReadOnly = true;
            this.contentsDataGridViewImageColumn1.Visible = false;
            // 
            // CreateDocAttachmentBindingSource
            // 
            this.CreateDocAttachmentBindingSource.DataSource = typeof(HIPS.Client.Proxy.Attachment);
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label81.ForeColor = System.Drawing.Color.Red;
            this.label81.Location = new System.Drawing.Point(115, 142);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(13, 16);
            this.label81.TabIndex = 16;
            this.label81.Text = "*";
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label80.ForeColor = System.Drawing.Color.Red;
            this.label80.Location = new System.Drawing.Point(103, 114);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(13, 16);
            this.label80.TabIndex = 15;
            this.label80.Text = "*";
            // 
            // CreateDocAttachmentLabel
            // 
            this.CreateDocAttachmentLabel.AutoSize = true;
            this.CreateDocAttachmentLabel.Location = new System.Drawing.Point(10, 215);
            this.CreateDocAttachmentLabel.Name = "CreateDocAttachmentLabel";
            this.CreateDocAttachmentLabel.Size = new System.Drawing.Size(69, 13);
            this.CreateDocAttachmentLabel.TabIndex = 22;
            this.CreateDocAttachmentLabel.Text = "Attachments:";
            // 
            // CreateDocRemoveAttachmentButton
            // 
            this.CreateDocRemoveAttachmentButton.Location = new System.Drawing.Point(239, 179);
            this.CreateDocRemoveAttachmentButton.Name = "CreateDocRemoveAttachmentButton";
            this.CreateDocRemoveAttachmentButton.Size = new System.Drawing.Size(112, 23);
            this.CreateDocRemoveAttachmentButton.TabIndex = 21;
            this.CreateDocRemoveAttachmentButton.Text = "Remove Attachment";
            this.CreateDocRemoveAttachmentButton.UseVisualStyleBackColor = true;
            this.CreateDocRemoveAttachmentButton.Click += new System.EventHandler(this.CreateDocRemoveAttachmentButton_Click);
            // 
            // CreateDocAddAttachmentButton
            // 
            this.CreateDocAddAttachmentButton.Location = new System.Drawing.Point(65, 178);
            this.CreateDocAddAttachmentButton.Name = "CreateDocAddAttachmentButton";
            this.CreateDocAddAttachmentButton.Size = new System.Drawing.Size(100, 23);
            this.CreateDocAddAttachmentButton.TabIndex = 20;
            this.CreateDocAddAttachmentButton.Text = "Add Attachment...";
            this.CreateDocAddAttachmentButton.UseVisualStyleBackColor = true;
            this.CreateDocAddAttachmentButton.Click += new System.EventHandler(this.CreateDocAddAttachmentButton_Click);
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label83.ForeColor = System.Drawing.Color.Red;
            this.label83.Location = new System.Drawing.Point(115, 84);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(13, 16);
            this.label83.TabIndex = 18;
            this.label83.Text = "*";
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label84.ForeColor = System.Drawing.Color.Red;
            this.label84.Location = new System.Drawing.Point(75, 25);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(13, 16);
            this.label84.TabIndex = 19;
            this.label84.Text = "*";
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label82.ForeColor = System.Drawing.Color.Red;
            this.label82.Location = new System.Drawing.Point(103, 51);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(13, 16);
            this.label82.TabIndex = 17;
            this.label82.Text = "*";
            // 
            // CreateDocSelectDocumentLabel
            // 
            this.CreateDocSelectDocumentLabel.AutoSize = true;
            this.CreateDocSelectDocumentLabel.Location = new System.Drawing.Point(15, 27);
            this.CreateDocSelectDocumentLabel.Name = "CreateDocSelectDocumentLabel";
            this.CreateDocSelectDocumentLabel.Size = new System.Drawing.Size(64, 13);
            this.CreateDocSelectDocumentLabel.TabIndex = 6;
            this.CreateDocSelectDocumentLabel.Text = "Select PDF:";
            // 
            // CreateDocModeOfSeparationComboBox
            // 
            this.CreateDocModeOfSeparationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CreateDocModeOfSeparationComboBox.FormattingEnabled = true;
            this.CreateDocModeOfSeparationComboBox.Items.AddRange(new object[] {
            "Other Hospital",
            "Aged Care Service",
            "Psychiatric Care",
            "Health Service",
            "Administrative Discharge",
            "Self-discharged",
            "Administrative from Leave",
            "Deceased",
            "Other/Home"});
            this.CreateDocModeOfSeparationComboBox.Location = new System.Drawing.Point(130, 141);
            this.CreateDocModeOfSeparationComboBox.Name = "CreateDocModeOfSeparationComboBox";
            this.CreateDocModeOfSeparationComboBox.Size = new System.Drawing.Size(278, 21);
            this.CreateDocModeOfSeparationComboBox.TabIndex = 7;
            // 
            // CreateDocCreationDateTimePicker
            // 
            this.CreateDocCreationDateTimePicker.CustomFormat = "  dd / MM / yyyy    HH : mm";
            this.CreateDocCreationDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.CreateDocCreationDateTimePicker.Location = new System.Drawing.Point(130, 84);
            this.CreateDocCreationDateTimePicker.Name = "CreateDocCreationDateTimePicker";
            this.CreateDocCreationDateTimePicker.Size = new System.Drawing.Size(278, 20);
            this.CreateDocCreationDateTimePicker.TabIndex = 5;
            // 
            // CreateDocModeOfSeparationLabel
            // 
            this.CreateDocModeOfSeparationLabel.AutoSize = true;
            this.CreateDocModeOfSeparationLabel.Location = new System.Drawing.Point(15, 144);
            this.CreateDocModeOfSeparationLabel.Name = "CreateDocModeOfSeparationLabel";
            this.CreateDocModeOfSeparationLabel.Size = new System.Drawing.Size(103, 13);
            this.CreateDocModeOfSeparationLabel.TabIndex = 6;
            this.CreateDocModeOfSeparationLabel.Text = "Mode of Separation:";
            // 
            // CreateDocDocumentStatusComboBox
            // 
            this.CreateDocDocumentStatusComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CreateDocDocumentStatusComboBox.FormattingEnabled = true;
            this.CreateDocDocumentStatusComboBox.Items.AddRange(new object[] {
            "Interim",
            "Final",
            "Withdrawn"});
            this.CreateDocDocumentStatusComboBox.Location = new System.Drawing.Point(130, 54);
        }
    }
}
