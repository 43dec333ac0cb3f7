namespace HIPS.DemoHarness
{
    partial class DemoHarnessForm
    {
        /// <summary>
        /// The components of the window that are disposed with it: binding sources and the like.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creates every control and component of the window, then lays them out in five parts:
        /// Parts 1 and 2 the data sets and the Change History, Download Document, Doc List, Gain
        /// Access and Remove Document tabs and the start of Upload/Supersede, Parts 3 to 5 the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AccessStatusLabel = new System.Windows.Forms.Label();
            this.AccessStatusTextBox = new System.Windows.Forms.TextBox();
            this.AdvertisedStatusLabel = new System.Windows.Forms.Label();
            this.AdvertisedStatusTextBox = new System.Windows.Forms.TextBox();
            this.AuthenticationPage = new System.Windows.Forms.TabPage();
            this.AuthorisedEmployeeButton = new System.Windows.Forms.RadioButton();
            this.ChangeHistoryGridView = new System.Windows.Forms.DataGridView();
            this.ChangeHistoryPage = new System.Windows.Forms.TabPage();
            this.ChangeHistoryPatientComboBox = new System.Windows.Forms.ComboBox();
            this.CheckForPcehrServiceMessagesTextBox = new System.Windows.Forms.TextBox();
            this.CheckParticipationErrorIndicatorLabel = new System.Windows.Forms.Label();
            this.CheckPcehrPage = new System.Windows.Forms.TabPage();
            this.CheckPcehrStatusButton = new System.Windows.Forms.Button();
            this.ConsentAdmissionDateLabel = new System.Windows.Forms.Label();
            this.ConsentAdmissionDateTextBox = new System.Windows.Forms.TextBox();
            this.ConsentConsentTextBox = new System.Windows.Forms.TextBox();
            this.ConsentEpisodeComboBox = new System.Windows.Forms.ComboBox();
            this.ConsentErrorIndicatorTextBox = new System.Windows.Forms.TextBox();
            this.ConsentHospitalCodeLabel = new System.Windows.Forms.Label();
            this.ConsentHospitalCodeSystemLabel = new System.Windows.Forms.Label();
            this.ConsentHospitalCodeSystemTextBox = new System.Windows.Forms.TextBox();
            this.ConsentHospitalCodeTextBox = new System.Windows.Forms.TextBox();
            this.ConsentLabel = new System.Windows.Forms.Label();
            this.ConsentMrnLabel = new System.Windows.Forms.Label();
            this.ConsentMrnTextBox = new System.Windows.Forms.TextBox();
            this.ConsentPatientComboBox = new System.Windows.Forms.ComboBox();
            this.ConsentServiceMessagesTextBox = new System.Windows.Forms.TextBox();
            this.CreateDocAddAttachmentButton = new System.Windows.Forms.Button();
            this.CreateDocAdmissionDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.CreateDocAttachmentBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.CreateDocAttachmentLabel = new System.Windows.Forms.Label();
            this.CreateDocAttachmentsDataGridView = new System.Windows.Forms.DataGridView();
            this.CreateDocAuthorFamilyNameLabel = new System.Windows.Forms.Label();
            this.CreateDocAuthorFamilyNameTextBox = new System.Windows.Forms.TextBox();
            this.CreateDocAuthorGivenNameLabel = new System.Windows.Forms.Label();
            this.CreateDocAuthorGivenNameTextBox = new System.Windows.Forms.TextBox();
            this.CreateDocAuthorGroupBox = new System.Windows.Forms.GroupBox();
            this.CreateDocAuthorLocalIdentifierTextBox = new System.Windows.Forms.TextBox();
            this.CreateDocAuthorSuffixLabel = new System.Windows.Forms.Label();
            this.CreateDocAuthorSuffixTextBox = new System.Windows.Forms.TextBox();
            this.CreateDocAuthorTitleLabel = new System.Windows.Forms.Label();
            this.CreateDocAuthorTitleTextBox = new System.Windows.Forms.TextBox();
            this.CreateDocAuthorTypeLabel = new System.Windows.Forms.Label();
            this.CreateDocCreateAndUploadButton = new System.Windows.Forms.Button();
            this.CreateDocCreateCdaDocumentButton = new System.Windows.Forms.Button();
            this.CreateDocCreationDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.CreateDocDischargeDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.CreateDocDischargeLabel = new System.Windows.Forms.Label();
            this.CreateDocDocumentCreationLabel = new System.Windows.Forms.Label();
            this.CreateDocDocumentGroupBox = new System.Windows.Forms.GroupBox();
            this.CreateDocDocumentStatusComboBox = new System.Windows.Forms.ComboBox();
            this.CreateDocDocumentStatusLabel = new System.Windows.Forms.Label();
            this.CreateDocDocumentTextBox = new System.Windows.Forms.TextBox();
            this.CreateDocEncounterPeriodGroupBox = new System.Windows.Forms.GroupBox();
            this.CreateDocLocalIdentifierLabel = new System.Windows.Forms.Label();
            this.CreateDocModeOfSeparationComboBox = new System.Windows.Forms.ComboBox();
            this.CreateDocModeOfSeparationLabel = new System.Windows.Forms.Label();
            this.CreateDocPage = new System.Windows.Forms.TabPage();
            this.CreateDocPatientComboBox = new System.Windows.Forms.ComboBox();
            this.CreateDocPatientLabel = new System.Windows.Forms.Label();
            this.CreateDocRemoveAttachmentButton = new System.Windows.Forms.Button();
            this.CreateDocSelectDocumentButton = new System.Windows.Forms.Button();
            this.CreateDocSelectDocumentLabel = new System.Windows.Forms.Label();
            this.CreateDocSpecialtyLabel = new System.Windows.Forms.Label();
            this.CreateDocSpecialtyTextBox = new System.Windows.Forms.TextBox();
            this.CreateDocStatusLabel = new System.Windows.Forms.Label();
            this.CreateDocStatusTextBox = new System.Windows.Forms.TextBox();
            this.CreateDocTypeRadioButton1 = new System.Windows.Forms.RadioButton();
            this.CreateDocTypeRadioButton2 = new System.Windows.Forms.RadioButton();
            this.DateOfBirthLabel = new System.Windows.Forms.Label();
            this.Details = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DisclosePcehrRadioButton = new System.Windows.Forms.RadioButton();
            this.DocListPage = new System.Windows.Forms.TabPage();
            this.DocListPatientComboBox = new System.Windows.Forms.ComboBox();
            this.DocumentListGridView = new System.Windows.Forms.DataGridView();
            this.DomainLabel = new System.Windows.Forms.Label();
            this.DomainTextBox = new System.Windows.Forms.TextBox();
            this.DownloadDocPatientComboBox = new System.Windows.Forms.ComboBox();
            this.DownloadDocumentPage = new System.Windows.Forms.TabPage();
            this.EnvironmentLabel = new System.Windows.Forms.Label();
            this.FamilyNameLabel = new System.Windows.Forms.Label();
            this.FamilyNameTextBox = new System.Windows.Forms.TextBox();
            this.FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GainAccessPage = new System.Windows.Forms.TabPage();
            this.GainAccessPatientComboBox = new System.Windows.Forms.ComboBox();
            this.GivenNamesLabel = new System.Windows.Forms.Label();
            this.GivenNamesTextBox = new System.Windows.Forms.TextBox();
            this.HealthProviderIndividualButton = new System.Windows.Forms.RadioButton();
            this.HipsTestHarnessTabControl = new System.Windows.Forms.TabControl();
            this.HospitalCodeLabel = new System.Windows.Forms.Label();
            this.HospitalCodeSystemLabel = new System.Windows.Forms.Label();
            this.HpiILabel = new System.Windows.Forms.Label();
            this.HpiITextBox = new System.Windows.Forms.TextBox();
            this.IhiLabel = new System.Windows.Forms.Label();
            this.IhiLookupAuditsGroupBox = new System.Windows.Forms.GroupBox();
            this.IhiLookupReturnStatusLabel = new System.Windows.Forms.Label();
            this.IhiLookupReturnStatusTextBox = new System.Windows.Forms.TextBox();
            this.IhiRecordStatusLabel = new System.Windows.Forms.Label();
            this.IhiRecordStatusTextBox = new System.Windows.Forms.TextBox();
            this.IhiStatusLabel = new System.Windows.Forms.Label();
            this.IhiStatusTextBox = new System.Windows.Forms.TextBox();
            this.IhiTextBox = new System.Windows.Forms.TextBox();
            this.InteractiveUserButton = new System.Windows.Forms.RadioButton();
            this.LabelCreateDocAdmission = new System.Windows.Forms.Label();
            this.LastValidatedDateTimeTextBox = new System.Windows.Forms.TextBox();
            this.LastVerifiedDateTimeLabel = new System.Windows.Forms.Label();
            this.ListRecentParticipationButton = new System.Windows.Forms.Button();
            this.LoginLabel = new System.Windows.Forms.Label();
            this.LoginTextBox = new System.Windows.Forms.TextBox();
            this.MedicalRecordNumberLabel = new System.Windows.Forms.Label();
            this.NameLabel = new System.Windows.Forms.Label();
            this.NameTextBox = new System.Windows.Forms.TextBox();
            this.NumberOfEpisodes = new System.Windows.Forms.NumericUpDown();
            this.PatientParticipationGridView = new System.Windows.Forms.DataGridView();
            this.PatientParticipationLabel = new System.Windows.Forms.Label();
            this.PcehrDataStoreResultsGroupBox = new System.Windows.Forms.GroupBox();
            this.PcehrExistsReturnStatusTextBox = new System.Windows.Forms.TextBox();
            this.PcehrViewLoadingpictureBox = new System.Windows.Forms.PictureBox();
            this.PcehrViewPage = new System.Windows.Forms.TabPage();
            this.PcehrViewPatientComboBox = new System.Windows.Forms.ComboBox();
            this.PcehrViewWebBrowser = new System.Windows.Forms.WebBrowser();
            this.ProviderSearchPage = new System.Windows.Forms.TabPage();
            this.RecentHospitalCodeSystemTextBox = new System.Windows.Forms.TextBox();
            this.RecentParticipationDatePicker = new System.Windows.Forms.DateTimePicker();
            this.RecentParticipationErrorIndicatorLabel = new System.Windows.Forms.Label();
            this.RecentParticipationErrorIndicatorTextBox = new System.Windows.Forms.TextBox();
            this.RecentSinceDateTextBox = new System.Windows.Forms.TextBox();
            this.RecordConsentButton = new System.Windows.Forms.Button();
            this.RecordConsentPage = new System.Windows.Forms.TabPage();
            this.RecordConsentParametersGroupBox = new System.Windows.Forms.GroupBox();
            this.RecordPcehrDisclosureButton = new System.Windows.Forms.Button();
            this.RedStarLabel = new System.Windows.Forms.Label();
            this.RegisterUpdatePage = new System.Windows.Forms.TabPage();
            this.ReinstateConsentRadioButton = new System.Windows.Forms.RadioButton();
            this.RemoveDocumentPage = new System.Windows.Forms.TabPage();
            this.RemovePatientComboBox = new System.Windows.Forms.ComboBox();
            this.RemovePcehrAuditGridView = new System.Windows.Forms.DataGridView();
            this.RemoveReasonComboBox = new System.Windows.Forms.ComboBox();
            this.RoleLabel = new System.Windows.Forms.Label();
            this.SendDocAddAttachmentButton = new System.Windows.Forms.Button();
            this.SendDocAttachmentDataGridView = new System.Windows.Forms.DataGridView();
            this.SendDocAttachmentFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SendDocDocumentGroupBox = new System.Windows.Forms.GroupBox();
            this.SendDocDocumentTypeComboBox = new System.Windows.Forms.ComboBox();
            this.SendDocDocumentTypeLabel = new System.Windows.Forms.Label();
            this.SendDocExpiryDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.SendDocExpiryLabel = new System.Windows.Forms.Label();
            this.SendDocPage = new System.Windows.Forms.TabPage();
            this.SendDocReceiverGroupBox = new System.Windows.Forms.GroupBox();
            this.SendDocReceiverIndividualComboBox = new System.Windows.Forms.ComboBox();
            this.SendDocReceiverIndividualLabel = new System.Windows.Forms.Label();
            this.SendDocReceiverOrganisationComboBox = new System.Windows.Forms.ComboBox();
            this.SendDocReceiverOrganisationLabel = new System.Windows.Forms.Label();
            this.SendDocRemoveAttachmentButton = new System.Windows.Forms.Button();
            this.SendDocSelectDocButton = new System.Windows.Forms.Button();
            this.SendDocSelectDocumentLabel = new System.Windows.Forms.Label();
            this.SendDocSelectDocumentTextBox = new System.Windows.Forms.TextBox();
            this.SendDocSendDocumentButton = new System.Windows.Forms.Button();
            this.SendDocSenderGroupBox = new System.Windows.Forms.GroupBox();
            this.SendDocSenderIndividualComboBox = new System.Windows.Forms.ComboBox();
            this.SendDocSenderIndividualLabel = new System.Windows.Forms.Label();
            this.SendDocSenderOrganisationComboBox = new System.Windows.Forms.ComboBox();
            this.SendDocSenderOrganisationLabel = new System.Windows.Forms.Label();
            this.SendDocStarlabel = new System.Windows.Forms.Label();
            this.SendDocStatusLabel = new System.Windows.Forms.Label();
            this.SendDocStatusTextBox = new System.Windows.Forms.TextBox();
            this.SexLabel = new System.Windows.Forms.Label();
            this.SexTextBox = new System.Windows.Forms.TextBox();
            this.SinglePatientParticipationButton = new System.Windows.Forms.Button();
            this.SinglePatientParticipationErrorIndicatorTextBox = new System.Windows.Forms.TextBox();
            this.SinglePatientParticipationHospitalCodeSystemTextBox = new System.Windows.Forms.TextBox();
            this.SinglePatientParticipationHospitalCodeTextBox = new System.Windows.Forms.TextBox();
            this.SinglePatientParticipationMrnTextBox = new System.Windows.Forms.TextBox();
            this.UndoDisclosureRadioButton = new System.Windows.Forms.RadioButton();
            this.UploadAddAttachmentButton = new System.Windows.Forms.Button();
            this.UploadAdmissionDateLabel = new System.Windows.Forms.Label();
            this.UploadAdmissionDateTextBox = new System.Windows.Forms.TextBox();
            this.UploadAttachmentsGridView = new System.Windows.Forms.DataGridView();
            this.UploadAttachmentsLabel = new System.Windows.Forms.Label();
            this.UploadCdaDocumentLabel = new System.Windows.Forms.Label();
            this.UploadCdaDocumentTextBox = new System.Windows.Forms.TextBox();
            this.UploadEpisodeComboBox = new System.Windows.Forms.ComboBox();
            this.UploadEpisodeLabel = new System.Windows.Forms.Label();
            this.UploadHospitalCodeSystemTextBox = new System.Windows.Forms.TextBox();
            this.UploadHospitalCodeTextBox = new System.Windows.Forms.TextBox();
            this.UploadMrnLabel = new System.Windows.Forms.Label();
            this.UploadMrnTextBox = new System.Windows.Forms.TextBox();
            this.UploadOrSupersedeButton = new System.Windows.Forms.Button();
            this.UploadPatientComboBox = new System.Windows.Forms.ComboBox();
            this.UploadPatientLabel = new System.Windows.Forms.Label();
            this.UploadPcehrAuditGridView = new System.Windows.Forms.DataGridView();
            this.UploadQueueGridView = new System.Windows.Forms.DataGridView();
            this.UploadRemoveAttachmentButton = new System.Windows.Forms.Button();
            this.UploadReturnStatusLabel = new System.Windows.Forms.Label();
            this.UploadReturnStatusTextBox = new System.Windows.Forms.TextBox();
            this.UploadSelectDocumentButton = new System.Windows.Forms.Button();
            this.UploadServiceMessagesTextBox = new System.Windows.Forms.TextBox();
            this.UploadSupersedePage = new System.Windows.Forms.TabPage();
            this.WithdrawConsentRadioButton = new System.Windows.Forms.RadioButton();
            this.addEpisodeButton = new System.Windows.Forms.Button();
            this.attachmentBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.btnCheckForSmd = new System.Windows.Forms.Button();
            this.btnProviderSearchClear = new System.Windows.Forms.Button();
            this.btnReadinessReport = new System.Windows.Forms.Button();
            this.btnSearch = new System.Windows.Forms.Button();
            this.cmbAccessingHpio = new System.Windows.Forms.ComboBox();
            this.cmbDocumentType = new System.Windows.Forms.ComboBox();
            this.cmbOccupation = new System.Windows.Forms.ComboBox();
            this.cmbOrganisation = new System.Windows.Forms.ComboBox();
            this.cmbServiceClassification = new System.Windows.Forms.ComboBox();
            this.cmbSex = new System.Windows.Forms.ComboBox();
            this.cmbState = new System.Windows.Forms.ComboBox();
            this.codeSystemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.codeSystemTableAdapter = new HIPS.DemoHarness.PcehrDataStoreDataSetTableAdapters.CodeSystemTableAdapter();
            this.contentsDataGridViewImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.contentsDataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.contentsDataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dateCreatedDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dateModifiedDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.documentTypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.documentTypeTableAdapter = new HIPS.DemoHarness.P2P_P2PDataStoreDevDataSetTableAdapters.DocumentTypeTableAdapter();
            this.environmentComboBox = new System.Windows.Forms.ComboBox();
            this.filePathDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filePathDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filePathDataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileSizeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileSizeDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileSizeDataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.hl7ComboBox = new System.Windows.Forms.ComboBox();
            this.hospitalCodeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.hospitalCodeBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.hospitalCodeTableAdapter = new HIPS.DemoHarness.PcehrDataStoreDataSetTableAdapters.HospitalCodeTableAdapter();
            this.hpiODataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ihiDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ihiLookupAuditBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ihiLookupAuditTableAdapter = new HIPS.DemoHarness.PcehrDataStoreDataSetTableAdapters.IhiLookupAuditTableAdapter();
            this.inputBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label100 = new System.Windows.Forms.Label();
            this.label101 = new System.Windows.Forms.Label();
            this.label102 = new System.Windows.Forms.Label();
            this.label103 = new System.Windows.Forms.Label();
            this.label104 = new System.Windows.Forms.Label();
            this.label105 = new System.Windows.Forms.Label();
            this.label106 = new System.Windows.Forms.Label();
            this.label107 = new System.Windows.Forms.Label();
            this.label108 = new System.Windows.Forms.Label();
            this.label109 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label110 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.label78 = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label80 = new System.Windows.Forms.Label();
            this.label81 = new System.Windows.Forms.Label();
            this.label82 = new System.Windows.Forms.Label();
            this.label83 = new System.Windows.Forms.Label();
            this.label84 = new System.Windows.Forms.Label();
            this.label85 = new System.Windows.Forms.Label();
            this.label86 = new System.Windows.Forms.Label();
            this.label87 = new System.Windows.Forms.Label();
            this.label88 = new System.Windows.Forms.Label();
            this.label89 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label90 = new System.Windows.Forms.Label();
            this.label91 = new System.Windows.Forms.Label();
            this.label92 = new System.Windows.Forms.Label();
            this.label93 = new System.Windows.Forms.Label();
            this.label94 = new System.Windows.Forms.Label();
            this.label95 = new System.Windows.Forms.Label();
            this.label96 = new System.Windows.Forms.Label();
            this.label97 = new System.Windows.Forms.Label();
            this.label98 = new System.Windows.Forms.Label();
            this.label99 = new System.Windows.Forms.Label();
            this.lblAccessingHpio = new System.Windows.Forms.Label();
            this.lblResult = new System.Windows.Forms.Label();
            this.notifyPasButton = new System.Windows.Forms.Button();
            this.notifyPathButton = new System.Windows.Forms.Button();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.outputBox = new System.Windows.Forms.TextBox();
            this.p2P_P2PDataStoreDevDataSet = new HIPS.DemoHarness.P2P_P2PDataStoreDevDataSet();
            this.pathReportLabel = new System.Windows.Forms.Label();
            this.pathReportSelectButton = new System.Windows.Forms.Button();
            this.pathReportTextBox = new System.Windows.Forms.TextBox();
            this.patientBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.patientMasterBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.patientMasterIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.patientMasterTableAdapter = new HIPS.DemoHarness.PcehrDataStoreDataSetTableAdapters.PatientMasterTableAdapter();
            this.patientTableAdapter = new HIPS.DemoHarness.PcehrDataStoreDataSetTableAdapters.PatientTableAdapter();
            this.pcehrAuditBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pcehrAuditIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pcehrAuditTableAdapter = new HIPS.DemoHarness.PcehrDataStoreDataSetTableAdapters.PcehrAuditTableAdapter();
            this.pcehrDataStoreDataSet = new HIPS.DemoHarness.PcehrDataStoreDataSet();
            this.pcehrDataStoreDataSetBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pcehrMessageQueueBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pcehrMessageQueueTableAdapter = new HIPS.DemoHarness.PcehrDataStoreDataSetTableAdapters.PcehrMessageQueueTableAdapter();
            this.providerIndividualBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.providerIndividualBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.providerIndividualTableAdapter = new HIPS.DemoHarness.P2P_P2PDataStoreDevDataSetTableAdapters.ProviderIndividualTableAdapter();
            this.providerOrganisationBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.providerOrganisationBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.providerOrganisationTableAdapter = new HIPS.DemoHarness.P2P_P2PDataStoreDevDataSetTableAdapters.ProviderOrganisationTableAdapter();
            this.requestDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.responseDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rtbStatus = new System.Windows.Forms.RichTextBox();
            this.serviceMessageDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.serviceNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tab2AuditDataGridView = new System.Windows.Forms.DataGridView();
            this.tab2DateLastValidatedTextBox = new System.Windows.Forms.TextBox();
            this.tab2DateOfBirthTextBox = new System.Windows.Forms.TextBox();
            this.tab2DvaTextBox = new System.Windows.Forms.TextBox();
            this.tab2FirstNameTextBox = new System.Windows.Forms.TextBox();
            this.tab2FormatXmlcheckBox = new System.Windows.Forms.CheckBox();
            this.tab2IhiRecordStatusTextBox = new System.Windows.Forms.TextBox();
            this.tab2IhiStatusTextBox = new System.Windows.Forms.TextBox();
            this.tab2IhiTextBox = new System.Windows.Forms.TextBox();
            this.tab2IrnTextBox = new System.Windows.Forms.TextBox();
            this.tab2MedicareTextBox = new System.Windows.Forms.TextBox();
            this.tab2PcehrAdvertisedLabel = new System.Windows.Forms.Label();
            this.tab2SexTextbox = new System.Windows.Forms.TextBox();
            this.tab2StatusLabel = new System.Windows.Forms.Label();
            this.tab2StatusPanel = new System.Windows.Forms.Panel();
            this.tab2ValidResultsPanel = new System.Windows.Forms.Panel();
            this.tab3DateOfBirthReadOnlyTextBox4 = new System.Windows.Forms.TextBox();
            this.tab3HospitalCodeReadOnlyTextBox = new System.Windows.Forms.TextBox();
            this.tab3HospitalCodeSystemReadOnlyTextBox = new System.Windows.Forms.TextBox();
            this.tab3MrnReadOnlyTextBox = new System.Windows.Forms.TextBox();
            this.tab3PatientComboBox = new System.Windows.Forms.ComboBox();
            this.tbABN = new System.Windows.Forms.TextBox();
            this.tbACN = new System.Windows.Forms.TextBox();
            this.tbAHPRA = new System.Windows.Forms.TextBox();
            this.tbFamilyName = new System.Windows.Forms.TextBox();
            this.tbGivenName = new System.Windows.Forms.TextBox();
            this.tbHPII = new System.Windows.Forms.TextBox();
            this.tbHPIO = new System.Windows.Forms.TextBox();
            this.tbLocationName = new System.Windows.Forms.TextBox();
            this.tbOrganisationName = new System.Windows.Forms.TextBox();
            this.tbPostcode = new System.Windows.Forms.TextBox();
            this.tbSuburb = new System.Windows.Forms.TextBox();
            this.tvResult = new System.Windows.Forms.TreeView();
            this.userCreatedDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.userModifiedDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.userNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label61 = new System.Windows.Forms.Label();
            this.ChangeHistoryListDocumentsButton = new System.Windows.Forms.Button();
            this.label62 = new System.Windows.Forms.Label();
            this.ChangeHistoryDocumentComboBox = new System.Windows.Forms.ComboBox();
            this.ChangeHistoryGetButton = new System.Windows.Forms.Button();
            this.label57 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.ChangeHistoryHospitalCodeSystemTextBox = new System.Windows.Forms.TextBox();
            this.ChangeHistoryHospitalCodeTextBox = new System.Windows.Forms.TextBox();
            this.ChangeHistoryMrnTextBox = new System.Windows.Forms.TextBox();
            this.ChangeHistoryDocumentUniqueIdTextBox = new System.Windows.Forms.TextBox();
            this.label63 = new System.Windows.Forms.Label();
            this.ChangeHistoryStatusTextBox = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.DownloadDocListDocumentsButton = new System.Windows.Forms.Button();
            this.label55 = new System.Windows.Forms.Label();
            this.DownloadDocDocumentComboBox = new System.Windows.Forms.ComboBox();
            this.DownloadDocButton = new System.Windows.Forms.Button();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.DownloadDocHospitalCodeSystemTextBox = new System.Windows.Forms.TextBox();
            this.DownloadDocHospitalCodeTextBox = new System.Windows.Forms.TextBox();
            this.DownloadDocMrnTextBox = new System.Windows.Forms.TextBox();
            this.DownloadDocDocumentUniqueIdTextBox = new System.Windows.Forms.TextBox();
            this.DownloadDocRepositoryUniqueIdTextBox = new System.Windows.Forms.TextBox();
            this.label56 = new System.Windows.Forms.Label();
            this.DownloadDocStatusTextBox = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.DocListActiveOnlyCheckBox = new System.Windows.Forms.CheckBox();
            this.DocListGetButton = new System.Windows.Forms.Button();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.DocListHospitalCodeSystemTextBox = new System.Windows.Forms.TextBox();
            this.DocListHospitalCodeTextBox = new System.Windows.Forms.TextBox();
            this.DocListMrnTextBox = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.DocListStatusTextBox = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.GainAccessWithoutCodeRadioButton = new System.Windows.Forms.RadioButton();
            this.GainAccessWithCodeRadioButton = new System.Windows.Forms.RadioButton();
            this.GainAccessEmergencyRadioButton = new System.Windows.Forms.RadioButton();
            this.label41 = new System.Windows.Forms.Label();
            this.GainAccessCodeTextBox = new System.Windows.Forms.TextBox();
            this.GainAccessButton = new System.Windows.Forms.Button();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.GainAccessHospitalCodeSystemTextBox = new System.Windows.Forms.TextBox();
            this.GainAccessHospitalCodeTextBox = new System.Windows.Forms.TextBox();
            this.GainAccessMrnTextBox = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.GainAccessStatusTextBox = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.RemoveEpisodeComboBox = new System.Windows.Forms.ComboBox();
            this.RemoveDocumentComboBox = new System.Windows.Forms.ComboBox();
            this.RemoveDocumentButton = new System.Windows.Forms.Button();
            this.RemoveReturnStatusTextBox = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.RemoveHospitalCodeSystemTextBox = new System.Windows.Forms.TextBox();
            this.RemoveHospitalCodeTextBox = new System.Windows.Forms.TextBox();
            this.RemoveMrnTextBox = new System.Windows.Forms.TextBox();
            this.RemoveAdmissionDateTextBox = new System.Windows.Forms.TextBox();
            this.RemoveDocumentSetIdTextBox = new System.Windows.Forms.TextBox();
            this.pcehrMessageQueueIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sourceSystemSetIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sourceSystemDocumentIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.queueOperationDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.queueStatusDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GetValidatedIhiButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.patientMasterBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcehrDataStoreDataSetBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcehrDataStoreDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.patientBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hospitalCodeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.codeSystemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChangeHistoryGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DocumentListGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RemovePcehrAuditGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcehrAuditBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UploadQueueGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcehrMessageQueueBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UploadPcehrAuditGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UploadAttachmentsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attachmentBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PatientParticipationGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumberOfEpisodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tab2AuditDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ihiLookupAuditBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateDocAttachmentsDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CreateDocAttachmentBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.providerOrganisationBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.p2P_P2PDataStoreDevDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.providerIndividualBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.providerIndividualBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hospitalCodeBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SendDocAttachmentDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentTypeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PcehrViewLoadingpictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.providerOrganisationBindingSource)).BeginInit();
            this.ChangeHistoryPage.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.DownloadDocumentPage.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.DocListPage.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.GainAccessPage.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.RemoveDocumentPage.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.UploadSupersedePage.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.RecordConsentPage.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.RecordConsentParametersGroupBox.SuspendLayout();
            this.CheckPcehrPage.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.RegisterUpdatePage.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.IhiLookupAuditsGroupBox.SuspendLayout();
            this.PcehrDataStoreResultsGroupBox.SuspendLayout();
            this.tab2ValidResultsPanel.SuspendLayout();
            this.tab2StatusPanel.SuspendLayout();
            this.AuthenticationPage.SuspendLayout();
            this.HipsTestHarnessTabControl.SuspendLayout();
            this.CreateDocPage.SuspendLayout();
            this.CreateDocAuthorGroupBox.SuspendLayout();
            this.CreateDocDocumentGroupBox.SuspendLayout();
            this.CreateDocEncounterPeriodGroupBox.SuspendLayout();
            this.SendDocPage.SuspendLayout();
            this.SendDocReceiverGroupBox.SuspendLayout();
            this.SendDocSenderGroupBox.SuspendLayout();
            this.SendDocDocumentGroupBox.SuspendLayout();
            this.PcehrViewPage.SuspendLayout();
            this.ProviderSearchPage.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.SuspendLayout();
            this.InitializeComponentPart1();
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }

        private void InitializeComponentPart1()
        {
            // 
            // patientMasterBindingSource
            // 
            this.patientMasterBindingSource.DataMember = "PatientMaster";
            this.patientMasterBindingSource.DataSource = this.pcehrDataStoreDataSet;
            // 
            // pcehrDataStoreDataSetBindingSource
            // 
            this.pcehrDataStoreDataSetBindingSource.DataSource = this.pcehrDataStoreDataSet;
            this.pcehrDataStoreDataSetBindingSource.Position = 0;
            // 
            // pcehrDataStoreDataSet
            // 
            this.pcehrDataStoreDataSet.DataSetName = "PcehrDataStoreDataSet";
            this.pcehrDataStoreDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // patientBindingSource
            // 
            this.patientBindingSource.DataSource = this.pcehrDataStoreDataSet;
            // 
            // hospitalCodeBindingSource
            // 
            this.hospitalCodeBindingSource.DataMember = "HospitalCode";
            this.hospitalCodeBindingSource.DataSource = this.pcehrDataStoreDataSet;
            // 
            // codeSystemBindingSource
            // 
            this.codeSystemBindingSource.DataSource = this.pcehrDataStoreDataSet;
            // 
            // ChangeHistoryPage
            // 
            this.ChangeHistoryPage.Controls.Add(this.ChangeHistoryGridView);
            this.ChangeHistoryPage.Controls.Add(this.ChangeHistoryStatusTextBox);
            this.ChangeHistoryPage.Controls.Add(this.label63);
            this.ChangeHistoryPage.Controls.Add(this.groupBox11);
            this.ChangeHistoryPage.Controls.Add(this.ChangeHistoryGetButton);
            this.ChangeHistoryPage.Controls.Add(this.ChangeHistoryDocumentComboBox);
            this.ChangeHistoryPage.Controls.Add(this.label62);
            this.ChangeHistoryPage.Controls.Add(this.ChangeHistoryListDocumentsButton);
            this.ChangeHistoryPage.Controls.Add(this.ChangeHistoryPatientComboBox);
            this.ChangeHistoryPage.Controls.Add(this.label61);
            this.ChangeHistoryPage.Location = new System.Drawing.Point(4, 22);
            this.ChangeHistoryPage.Name = "ChangeHistoryPage";
            this.ChangeHistoryPage.Padding = new System.Windows.Forms.Padding(3);
            this.ChangeHistoryPage.Size = new System.Drawing.Size(1208, 687);
            this.ChangeHistoryPage.TabIndex = 11;
            this.ChangeHistoryPage.Text = "Change History";
            this.ChangeHistoryPage.UseVisualStyleBackColor = true;
            // 
            // ChangeHistoryGridView
            // 
            this.ChangeHistoryGridView.AllowUserToAddRows = false;
            this.ChangeHistoryGridView.AllowUserToDeleteRows = false;
            this.ChangeHistoryGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ChangeHistoryGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ChangeHistoryGridView.Location = new System.Drawing.Point(6, 200);
            this.ChangeHistoryGridView.Name = "ChangeHistoryGridView";
            this.ChangeHistoryGridView.ReadOnly = true;
            this.ChangeHistoryGridView.Size = new System.Drawing.Size(1196, 481);
            this.ChangeHistoryGridView.TabIndex = 9;
            // 
            // ChangeHistoryStatusTextBox
            // 
            this.ChangeHistoryStatusTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ChangeHistoryStatusTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ChangeHistoryStatusTextBox.Location = new System.Drawing.Point(88, 170);
            this.ChangeHistoryStatusTextBox.Name = "ChangeHistoryStatusTextBox";
            this.ChangeHistoryStatusTextBox.ReadOnly = true;
            this.ChangeHistoryStatusTextBox.Size = new System.Drawing.Size(770, 20);
            this.ChangeHistoryStatusTextBox.TabIndex = 8;
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(39, 173);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(40, 13);
            this.label63.TabIndex = 7;
            this.label63.Text = "Status:";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.ChangeHistoryHospitalCodeSystemTextBox);
            this.groupBox11.Controls.Add(this.label57);
            this.groupBox11.Controls.Add(this.ChangeHistoryHospitalCodeTextBox);
            this.groupBox11.Controls.Add(this.label58);
            this.groupBox11.Controls.Add(this.ChangeHistoryMrnTextBox);
            this.groupBox11.Controls.Add(this.label59);
            this.groupBox11.Controls.Add(this.ChangeHistoryDocumentUniqueIdTextBox);
            this.groupBox11.Controls.Add(this.label60);
            this.groupBox11.Location = new System.Drawing.Point(400, 22);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(458, 136);
            this.groupBox11.TabIndex = 6;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Required Data for Web Service Call";
            // 
            // ChangeHistoryHospitalCodeSystemTextBox
            // 
            this.ChangeHistoryHospitalCodeSystemTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ChangeHistoryHospitalCodeSystemTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ChangeHistoryHospitalCodeSystemTextBox.Location = new System.Drawing.Point(137, 24);
            this.ChangeHistoryHospitalCodeSystemTextBox.Name = "ChangeHistoryHospitalCodeSystemTextBox";
            this.ChangeHistoryHospitalCodeSystemTextBox.ReadOnly = true;
            this.ChangeHistoryHospitalCodeSystemTextBox.Size = new System.Drawing.Size(315, 20);
            this.ChangeHistoryHospitalCodeSystemTextBox.TabIndex = 1;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(6, 27);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(113, 13);
            this.label57.TabIndex = 0;
            this.label57.Text = "Hospital Code System:";
            // 
            // ChangeHistoryHospitalCodeTextBox
            // 
            this.ChangeHistoryHospitalCodeTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ChangeHistoryHospitalCodeTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ChangeHistoryHospitalCodeTextBox.Location = new System.Drawing.Point(137, 50);
            this.ChangeHistoryHospitalCodeTextBox.Name = "ChangeHistoryHospitalCodeTextBox";
            this.ChangeHistoryHospitalCodeTextBox.ReadOnly = true;
            this.ChangeHistoryHospitalCodeTextBox.Size = new System.Drawing.Size(315, 20);
            this.ChangeHistoryHospitalCodeTextBox.TabIndex = 3;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(6, 53);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(76, 13);
            this.label58.TabIndex = 2;
            this.label58.Text = "Hospital Code:";
            // 
            // ChangeHistoryMrnTextBox
            // 
            this.ChangeHistoryMrnTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ChangeHistoryMrnTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ChangeHistoryMrnTextBox.Location = new System.Drawing.Point(137, 76);
            this.ChangeHistoryMrnTextBox.Name = "ChangeHistoryMrnTextBox";
            this.ChangeHistoryMrnTextBox.ReadOnly = true;
            this.ChangeHistoryMrnTextBox.Size = new System.Drawing.Size(315, 20);
            this.ChangeHistoryMrnTextBox.TabIndex = 5;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(6, 79);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(125, 13);
            this.label59.TabIndex = 4;
            this.label59.Text = "Medical Record Number:";
            // 
            // ChangeHistoryDocumentUniqueIdTextBox
            // 
            this.ChangeHistoryDocumentUniqueIdTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ChangeHistoryDocumentUniqueIdTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ChangeHistoryDocumentUniqueIdTextBox.Location = new System.Drawing.Point(137, 102);
            this.ChangeHistoryDocumentUniqueIdTextBox.Name = "ChangeHistoryDocumentUniqueIdTextBox";
            this.ChangeHistoryDocumentUniqueIdTextBox.ReadOnly = true;
            this.ChangeHistoryDocumentUniqueIdTextBox.Size = new System.Drawing.Size(315, 20);
            this.ChangeHistoryDocumentUniqueIdTextBox.TabIndex = 7;
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(6, 105);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(104, 13);
            this.label60.TabIndex = 6;
            this.label60.Text = "Document Unique Id:";
            // 
            // ChangeHistoryGetButton
            // 
            this.ChangeHistoryGetButton.Location = new System.Drawing.Point(88, 105);
            this.ChangeHistoryGetButton.Name = "ChangeHistoryGetButton";
            this.ChangeHistoryGetButton.Size = new System.Drawing.Size(214, 23);
            this.ChangeHistoryGetButton.TabIndex = 5;
            this.ChangeHistoryGetButton.Text = "Get Change History";
            this.ChangeHistoryGetButton.UseVisualStyleBackColor = true;
            this.ChangeHistoryGetButton.Click += new System.EventHandler(this.ChangeHistoryGetButton_Click);
            // 
            // ChangeHistoryDocumentComboBox
            // 
            this.ChangeHistoryDocumentComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ChangeHistoryDocumentComboBox.FormattingEnabled = true;
            this.ChangeHistoryDocumentComboBox.Location = new System.Drawing.Point(88, 78);
            this.ChangeHistoryDocumentComboBox.Name = "ChangeHistoryDocumentComboBox";
            this.ChangeHistoryDocumentComboBox.Size = new System.Drawing.Size(260, 21);
            this.ChangeHistoryDocumentComboBox.TabIndex = 4;
            this.ChangeHistoryDocumentComboBox.SelectedIndexChanged += new System.EventHandler(this.ChangeHistoryDocumentComboBox_SelectedIndexChanged);
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(23, 81);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(59, 13);
            this.label62.TabIndex = 3;
            this.label62.Text = "Document:";
            // 
            // ChangeHistoryListDocumentsButton
            // 
            this.ChangeHistoryListDocumentsButton.Location = new System.Drawing.Point(88, 49);
            this.ChangeHistoryListDocumentsButton.Name = "ChangeHistoryListDocumentsButton";
            this.ChangeHistoryListDocumentsButton.Size = new System.Drawing.Size(214, 23);
            this.ChangeHistoryListDocumentsButton.TabIndex = 2;
            this.ChangeHistoryListDocumentsButton.Text = "List Documents";
            this.ChangeHistoryListDocumentsButton.UseVisualStyleBackColor = true;
            this.ChangeHistoryListDocumentsButton.Click += new System.EventHandler(this.ChangeHistoryListDocumentsButton_Click);
            // 
            // ChangeHistoryPatientComboBox
            // 
            this.ChangeHistoryPatientComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ChangeHistoryPatientComboBox.FormattingEnabled = true;
            this.ChangeHistoryPatientComboBox.Location = new System.Drawing.Point(88, 22);
            this.ChangeHistoryPatientComboBox.Name = "ChangeHistoryPatientComboBox";
            this.ChangeHistoryPatientComboBox.Size = new System.Drawing.Size(260, 21);
            this.ChangeHistoryPatientComboBox.TabIndex = 1;
            this.ChangeHistoryPatientComboBox.SelectedIndexChanged += new System.EventHandler(this.ChangeHistoryPatientComboBox_SelectedIndexChanged);
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(39, 25);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(43, 13);
            this.label61.TabIndex = 0;
            this.label61.Text = "Patient:";
            // 
            // DownloadDocumentPage
            // 
            this.DownloadDocumentPage.Controls.Add(this.DownloadDocStatusTextBox);
            this.DownloadDocumentPage.Controls.Add(this.label56);
            this.DownloadDocumentPage.Controls.Add(this.groupBox12);
            this.DownloadDocumentPage.Controls.Add(this.DownloadDocButton);
            this.DownloadDocumentPage.Controls.Add(this.DownloadDocDocumentComboBox);
            this.DownloadDocumentPage.Controls.Add(this.label55);
            this.DownloadDocumentPage.Controls.Add(this.DownloadDocListDocumentsButton);
            this.DownloadDocumentPage.Controls.Add(this.DownloadDocPatientComboBox);
            this.DownloadDocumentPage.Controls.Add(this.label54);
            this.DownloadDocumentPage.Location = new System.Drawing.Point(4, 22);
            this.DownloadDocumentPage.Name = "DownloadDocumentPage";
            this.DownloadDocumentPage.Padding = new System.Windows.Forms.Padding(3);
            this.DownloadDocumentPage.Size = new System.Drawing.Size(1208, 687);
            this.DownloadDocumentPage.TabIndex = 10;
            this.DownloadDocumentPage.Text = "Download Document";
            this.DownloadDocumentPage.UseVisualStyleBackColor = true;
            // 
            // DownloadDocStatusTextBox
            // 
            this.DownloadDocStatusTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.DownloadDocStatusTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DownloadDocStatusTextBox.Location = new System.Drawing.Point(88, 196);
            this.DownloadDocStatusTextBox.Name = "DownloadDocStatusTextBox";
            this.DownloadDocStatusTextBox.ReadOnly = true;
            this.DownloadDocStatusTextBox.Size = new System.Drawing.Size(770, 20);
            this.DownloadDocStatusTextBox.TabIndex = 8;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(39, 199);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(40, 13);
            this.label56.TabIndex = 7;
            this.label56.Text = "Status:";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.DownloadDocHospitalCodeSystemTextBox);
            this.groupBox12.Controls.Add(this.label49);
            this.groupBox12.Controls.Add(this.DownloadDocHospitalCodeTextBox);
            this.groupBox12.Controls.Add(this.label50);
            this.groupBox12.Controls.Add(this.DownloadDocMrnTextBox);
            this.groupBox12.Controls.Add(this.label51);
            this.groupBox12.Controls.Add(this.DownloadDocDocumentUniqueIdTextBox);
            this.groupBox12.Controls.Add(this.label52);
            this.groupBox12.Controls.Add(this.DownloadDocRepositoryUniqueIdTextBox);
            this.groupBox12.Controls.Add(this.label53);
            this.groupBox12.Location = new System.Drawing.Point(400, 22);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(458, 162);
            this.groupBox12.TabIndex = 6;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Required Data for Web Service Call";
            // 
            // DownloadDocHospitalCodeSystemTextBox
            // 
            this.DownloadDocHospitalCodeSystemTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.DownloadDocHospitalCodeSystemTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DownloadDocHospitalCodeSystemTextBox.Location = new System.Drawing.Point(137, 24);
            this.DownloadDocHospitalCodeSystemTextBox.Name = "DownloadDocHospitalCodeSystemTextBox";
            this.DownloadDocHospitalCodeSystemTextBox.ReadOnly = true;
            this.DownloadDocHospitalCodeSystemTextBox.Size = new System.Drawing.Size(315, 20);
            this.DownloadDocHospitalCodeSystemTextBox.TabIndex = 1;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(6, 27);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(113, 13);
            this.label49.TabIndex = 0;
            this.label49.Text = "Hospital Code System:";
            // 
            // DownloadDocHospitalCodeTextBox
            // 
            this.DownloadDocHospitalCodeTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.DownloadDocHospitalCodeTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DownloadDocHospitalCodeTextBox.Location = new System.Drawing.Point(137, 50);
            this.DownloadDocHospitalCodeTextBox.Name = "DownloadDocHospitalCodeTextBox";
            this.DownloadDocHospitalCodeTextBox.ReadOnly = true;
            this.DownloadDocHospitalCodeTextBox.Size = new System.Drawing.Size(315, 20);
            this.DownloadDocHospitalCodeTextBox.TabIndex = 3;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(6, 53);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(76, 13);
            this.label50.TabIndex = 2;
            this.label50.Text = "Hospital Code:";
            // 
            // DownloadDocMrnTextBox
            // 
            this.DownloadDocMrnTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.DownloadDocMrnTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DownloadDocMrnTextBox.Location = new System.Drawing.Point(137, 76);
            this.DownloadDocMrnTextBox.Name = "DownloadDocMrnTextBox";
            this.DownloadDocMrnTextBox.ReadOnly = true;
            this.DownloadDocMrnTextBox.Size = new System.Drawing.Size(315, 20);
            this.DownloadDocMrnTextBox.TabIndex = 5;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(6, 79);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(125, 13);
            this.label51.TabIndex = 4;
            this.label51.Text = "Medical Record Number:";
            // 
            // DownloadDocDocumentUniqueIdTextBox
            // 
            this.DownloadDocDocumentUniqueIdTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.DownloadDocDocumentUniqueIdTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DownloadDocDocumentUniqueIdTextBox.Location = new System.Drawing.Point(137, 102);
            this.DownloadDocDocumentUniqueIdTextBox.Name = "DownloadDocDocumentUniqueIdTextBox";
            this.DownloadDocDocumentUniqueIdTextBox.ReadOnly = true;
            this.DownloadDocDocumentUniqueIdTextBox.Size = new System.Drawing.Size(315, 20);
            this.DownloadDocDocumentUniqueIdTextBox.TabIndex = 7;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(6, 105);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(104, 13);
            this.label52.TabIndex = 6;
            this.label52.Text = "Document Unique Id:";
            // 
            // DownloadDocRepositoryUniqueIdTextBox
            // 
            this.DownloadDocRepositoryUniqueIdTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.DownloadDocRepositoryUniqueIdTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DownloadDocRepositoryUniqueIdTextBox.Location = new System.Drawing.Point(137, 128);
            this.DownloadDocRepositoryUniqueIdTextBox.Name = "DownloadDocRepositoryUniqueIdTextBox";
            this.DownloadDocRepositoryUniqueIdTextBox.ReadOnly = true;
            this.DownloadDocRepositoryUniqueIdTextBox.Size = new System.Drawing.Size(315, 20);
            this.DownloadDocRepositoryUniqueIdTextBox.TabIndex = 9;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(6, 131);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(112, 13);
            this.label53.TabIndex = 8;
            this.label53.Text = "Repository Unique Id:";
            // 
            // DownloadDocButton
            // 
            this.DownloadDocButton.Location = new System.Drawing.Point(88, 105);
            this.DownloadDocButton.Name = "DownloadDocButton";
            this.DownloadDocButton.Size = new System.Drawing.Size(214, 23);
            this.DownloadDocButton.TabIndex = 5;
            this.DownloadDocButton.Text = "Download and View";
            this.DownloadDocButton.UseVisualStyleBackColor = true;
            this.DownloadDocButton.Click += new System.EventHandler(this.DownloadDocButton_Click);
            // 
            // DownloadDocDocumentComboBox
            // 
            this.DownloadDocDocumentComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DownloadDocDocumentComboBox.FormattingEnabled = true;
            this.DownloadDocDocumentComboBox.Location = new System.Drawing.Point(88, 78);
            this.DownloadDocDocumentComboBox.Name = "DownloadDocDocumentComboBox";
            this.DownloadDocDocumentComboBox.Size = new System.Drawing.Size(260, 21);
            this.DownloadDocDocumentComboBox.TabIndex = 4;
            this.DownloadDocDocumentComboBox.SelectedIndexChanged += new System.EventHandler(this.DownloadDocDocumentComboBox_SelectedIndexChanged);
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(23, 81);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(59, 13);
            this.label55.TabIndex = 3;
            this.label55.Text = "Document:";
            // 
            // DownloadDocListDocumentsButton
            // 
            this.DownloadDocListDocumentsButton.Location = new System.Drawing.Point(88, 49);
            this.DownloadDocListDocumentsButton.Name = "DownloadDocListDocumentsButton";
            this.DownloadDocListDocumentsButton.Size = new System.Drawing.Size(214, 23);
            this.DownloadDocListDocumentsButton.TabIndex = 2;
            this.DownloadDocListDocumentsButton.Text = "List Documents";
            this.DownloadDocListDocumentsButton.UseVisualStyleBackColor = true;
            this.DownloadDocListDocumentsButton.Click += new System.EventHandler(this.DownloadDocListDocumentsButton_Click);
            // 
            // DownloadDocPatientComboBox
            // 
            this.DownloadDocPatientComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DownloadDocPatientComboBox.FormattingEnabled = true;
            this.DownloadDocPatientComboBox.Location = new System.Drawing.Point(88, 22);
            this.DownloadDocPatientComboBox.Name = "DownloadDocPatientComboBox";
            this.DownloadDocPatientComboBox.Size = new System.Drawing.Size(260, 21);
            this.DownloadDocPatientComboBox.TabIndex = 1;
            this.DownloadDocPatientComboBox.SelectedIndexChanged += new System.EventHandler(this.DownloadDocPatientComboBox_SelectedIndexChanged);
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(39, 25);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(43, 13);
            this.label54.TabIndex = 0;
            this.label54.Text = "Patient:";
            // 
            // DocListPage
            // 
            this.DocListPage.Controls.Add(this.DocumentListGridView);
            this.DocListPage.Controls.Add(this.DocListStatusTextBox);
            this.DocListPage.Controls.Add(this.label48);
            this.DocListPage.Controls.Add(this.groupBox10);
            this.DocListPage.Controls.Add(this.DocListGetButton);
            this.DocListPage.Controls.Add(this.DocListActiveOnlyCheckBox);
            this.DocListPage.Controls.Add(this.DocListPatientComboBox);
            this.DocListPage.Controls.Add(this.label47);
            this.DocListPage.Location = new System.Drawing.Point(4, 22);
            this.DocListPage.Name = "DocListPage";
            this.DocListPage.Padding = new System.Windows.Forms.Padding(3);
            this.DocListPage.Size = new System.Drawing.Size(1208, 687);
            this.DocListPage.TabIndex = 9;
            this.DocListPage.Text = "Doc List";
            this.DocListPage.UseVisualStyleBackColor = true;
            // 
            // DocumentListGridView
            // 
            this.DocumentListGridView.AllowUserToAddRows = false;
            this.DocumentListGridView.AllowUserToDeleteRows = false;
            this.DocumentListGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DocumentListGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DocumentListGridView.Location = new System.Drawing.Point(6, 176);
            this.DocumentListGridView.Name = "DocumentListGridView";
            this.DocumentListGridView.ReadOnly = true;
            this.DocumentListGridView.Size = new System.Drawing.Size(1196, 505);
            this.DocumentListGridView.TabIndex = 7;
            // 
            // DocListStatusTextBox
            // 
            this.DocListStatusTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.DocListStatusTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DocListStatusTextBox.Location = new System.Drawing.Point(88, 144);
            this.DocListStatusTextBox.Name = "DocListStatusTextBox";
            this.DocListStatusTextBox.ReadOnly = true;
            this.DocListStatusTextBox.Size = new System.Drawing.Size(770, 20);
            this.DocListStatusTextBox.TabIndex = 6;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(39, 147);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(40, 13);
            this.label48.TabIndex = 5;
            this.label48.Text = "Status:";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.DocListHospitalCodeSystemTextBox);
            this.groupBox10.Controls.Add(this.label44);
            this.groupBox10.Controls.Add(this.DocListHospitalCodeTextBox);
            this.groupBox10.Controls.Add(this.label45);
            this.groupBox10.Controls.Add(this.DocListMrnTextBox);
            this.groupBox10.Controls.Add(this.label46);
            this.groupBox10.Location = new System.Drawing.Point(400, 22);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(458, 110);
            this.groupBox10.TabIndex = 4;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Required Data for Web Service Call";
            // 
            // DocListHospitalCodeSystemTextBox
            // 
            this.DocListHospitalCodeSystemTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.DocListHospitalCodeSystemTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DocListHospitalCodeSystemTextBox.Location = new System.Drawing.Point(137, 24);
            this.DocListHospitalCodeSystemTextBox.Name = "DocListHospitalCodeSystemTextBox";
            this.DocListHospitalCodeSystemTextBox.ReadOnly = true;
            this.DocListHospitalCodeSystemTextBox.Size = new System.Drawing.Size(315, 20);
            this.DocListHospitalCodeSystemTextBox.TabIndex = 1;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(6, 27);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(113, 13);
            this.label44.TabIndex = 0;
            this.label44.Text = "Hospital Code System:";
            // 
            // DocListHospitalCodeTextBox
            // 
            this.DocListHospitalCodeTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.DocListHospitalCodeTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DocListHospitalCodeTextBox.Location = new System.Drawing.Point(137, 50);
            this.DocListHospitalCodeTextBox.Name = "DocListHospitalCodeTextBox";
            this.DocListHospitalCodeTextBox.ReadOnly = true;
            this.DocListHospitalCodeTextBox.Size = new System.Drawing.Size(315, 20);
            this.DocListHospitalCodeTextBox.TabIndex = 3;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(6, 53);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(76, 13);
            this.label45.TabIndex = 2;
            this.label45.Text = "Hospital Code:";
            // 
            // DocListMrnTextBox
            // 
            this.DocListMrnTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.DocListMrnTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DocListMrnTextBox.Location = new System.Drawing.Point(137, 76);
            this.DocListMrnTextBox.Name = "DocListMrnTextBox";
            this.DocListMrnTextBox.ReadOnly = true;
            this.DocListMrnTextBox.Size = new System.Drawing.Size(315, 20);
            this.DocListMrnTextBox.TabIndex = 5;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(6, 79);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(125, 13);
            this.label46.TabIndex = 4;
            this.label46.Text = "Medical Record Number:";
            // 
            // DocListGetButton
            // 
            this.DocListGetButton.Location = new System.Drawing.Point(88, 72);
            this.DocListGetButton.Name = "DocListGetButton";
            this.DocListGetButton.Size = new System.Drawing.Size(214, 23);
            this.DocListGetButton.TabIndex = 3;
            this.DocListGetButton.Text = "Get Document List";
            this.DocListGetButton.UseVisualStyleBackColor = true;
            this.DocListGetButton.Click += new System.EventHandler(this.DocListGetButton_Click);
            // 
            // DocListActiveOnlyCheckBox
            // 
            this.DocListActiveOnlyCheckBox.AutoSize = true;
            this.DocListActiveOnlyCheckBox.Location = new System.Drawing.Point(88, 49);
            this.DocListActiveOnlyCheckBox.Name = "DocListActiveOnlyCheckBox";
            this.DocListActiveOnlyCheckBox.Size = new System.Drawing.Size(132, 17);
            this.DocListActiveOnlyCheckBox.TabIndex = 2;
            this.DocListActiveOnlyCheckBox.Text = "Active documents only";
            this.DocListActiveOnlyCheckBox.UseVisualStyleBackColor = true;
            // 
            // DocListPatientComboBox
            // 
            this.DocListPatientComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DocListPatientComboBox.FormattingEnabled = true;
            this.DocListPatientComboBox.Location = new System.Drawing.Point(88, 22);
            this.DocListPatientComboBox.Name = "DocListPatientComboBox";
            this.DocListPatientComboBox.Size = new System.Drawing.Size(260, 21);
            this.DocListPatientComboBox.TabIndex = 1;
            this.DocListPatientComboBox.SelectedIndexChanged += new System.EventHandler(this.DocListPatientComboBox_SelectedIndexChanged);
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(39, 25);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(43, 13);
            this.label47.TabIndex = 0;
            this.label47.Text = "Patient:";
        }

        private void InitializeComponentPart2()
        {
            // 
            // GainAccessPage
            // 
            this.GainAccessPage.Controls.Add(this.GainAccessStatusTextBox);
            this.GainAccessPage.Controls.Add(this.label43);
            this.GainAccessPage.Controls.Add(this.groupBox4);
            this.GainAccessPage.Controls.Add(this.GainAccessButton);
            this.GainAccessPage.Controls.Add(this.groupBox1);
            this.GainAccessPage.Controls.Add(this.GainAccessPatientComboBox);
            this.GainAccessPage.Controls.Add(this.label42);
            this.GainAccessPage.Location = new System.Drawing.Point(4, 22);
            this.GainAccessPage.Name = "GainAccessPage";
            this.GainAccessPage.Padding = new System.Windows.Forms.Padding(3);
            this.GainAccessPage.Size = new System.Drawing.Size(1208, 687);
            this.GainAccessPage.TabIndex = 8;
            this.GainAccessPage.Text = "Gain Access";
            this.GainAccessPage.UseVisualStyleBackColor = true;
            // 
            // GainAccessStatusTextBox
            // 
            this.GainAccessStatusTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.GainAccessStatusTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.GainAccessStatusTextBox.Location = new System.Drawing.Point(88, 206);
            this.GainAccessStatusTextBox.Name = "GainAccessStatusTextBox";
            this.GainAccessStatusTextBox.ReadOnly = true;
            this.GainAccessStatusTextBox.Size = new System.Drawing.Size(770, 20);
            this.GainAccessStatusTextBox.TabIndex = 6;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(39, 209);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(40, 13);
            this.label43.TabIndex = 5;
            this.label43.Text = "Status:";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.GainAccessHospitalCodeSystemTextBox);
            this.groupBox4.Controls.Add(this.label38);
            this.groupBox4.Controls.Add(this.GainAccessHospitalCodeTextBox);
            this.groupBox4.Controls.Add(this.label39);
            this.groupBox4.Controls.Add(this.GainAccessMrnTextBox);
            this.groupBox4.Controls.Add(this.label40);
            this.groupBox4.Location = new System.Drawing.Point(400, 22);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(458, 110);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Required Data for Web Service Call";
            // 
            // GainAccessHospitalCodeSystemTextBox
            // 
            this.GainAccessHospitalCodeSystemTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.GainAccessHospitalCodeSystemTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.GainAccessHospitalCodeSystemTextBox.Location = new System.Drawing.Point(137, 24);
            this.GainAccessHospitalCodeSystemTextBox.Name = "GainAccessHospitalCodeSystemTextBox";
            this.GainAccessHospitalCodeSystemTextBox.ReadOnly = true;
            this.GainAccessHospitalCodeSystemTextBox.Size = new System.Drawing.Size(315, 20);
            this.GainAccessHospitalCodeSystemTextBox.TabIndex = 1;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(6, 27);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(113, 13);
            this.label38.TabIndex = 0;
            this.label38.Text = "Hospital Code System:";
            // 
            // GainAccessHospitalCodeTextBox
            // 
            this.GainAccessHospitalCodeTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.GainAccessHospitalCodeTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.GainAccessHospitalCodeTextBox.Location = new System.Drawing.Point(137, 50);
            this.GainAccessHospitalCodeTextBox.Name = "GainAccessHospitalCodeTextBox";
            this.GainAccessHospitalCodeTextBox.ReadOnly = true;
            this.GainAccessHospitalCodeTextBox.Size = new System.Drawing.Size(315, 20);
            this.GainAccessHospitalCodeTextBox.TabIndex = 3;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(6, 53);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(76, 13);
            this.label39.TabIndex = 2;
            this.label39.Text = "Hospital Code:";
            // 
            // GainAccessMrnTextBox
            // 
            this.GainAccessMrnTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.GainAccessMrnTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.GainAccessMrnTextBox.Location = new System.Drawing.Point(137, 76);
            this.GainAccessMrnTextBox.Name = "GainAccessMrnTextBox";
            this.GainAccessMrnTextBox.ReadOnly = true;
            this.GainAccessMrnTextBox.Size = new System.Drawing.Size(315, 20);
            this.GainAccessMrnTextBox.TabIndex = 5;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(6, 79);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(125, 13);
            this.label40.TabIndex = 4;
            this.label40.Text = "Medical Record Number:";
            // 
            // GainAccessButton
            // 
            this.GainAccessButton.Location = new System.Drawing.Point(88, 175);
            this.GainAccessButton.Name = "GainAccessButton";
            this.GainAccessButton.Size = new System.Drawing.Size(214, 23);
            this.GainAccessButton.TabIndex = 3;
            this.GainAccessButton.Text = "Gain Access";
            this.GainAccessButton.UseVisualStyleBackColor = true;
            this.GainAccessButton.Click += new System.EventHandler(this.GainAccessButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.GainAccessCodeTextBox);
            this.groupBox1.Controls.Add(this.label41);
            this.groupBox1.Controls.Add(this.GainAccessEmergencyRadioButton);
            this.groupBox1.Controls.Add(this.GainAccessWithCodeRadioButton);
            this.groupBox1.Controls.Add(this.GainAccessWithoutCodeRadioButton);
            this.groupBox1.Location = new System.Drawing.Point(88, 49);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(260, 118);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Access Type";
            // 
            // GainAccessCodeTextBox
            // 
            this.GainAccessCodeTextBox.Location = new System.Drawing.Point(83, 89);
            this.GainAccessCodeTextBox.Name = "GainAccessCodeTextBox";
            this.GainAccessCodeTextBox.Size = new System.Drawing.Size(171, 20);
            this.GainAccessCodeTextBox.TabIndex = 4;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(6, 92);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(71, 13);
            this.label41.TabIndex = 3;
            this.label41.Text = "Access Code:";
            // 
            // GainAccessEmergencyRadioButton
            // 
            this.GainAccessEmergencyRadioButton.AutoSize = true;
            this.GainAccessEmergencyRadioButton.Location = new System.Drawing.Point(6, 65);
            this.GainAccessEmergencyRadioButton.Name = "GainAccessEmergencyRadioButton";
            this.GainAccessEmergencyRadioButton.Size = new System.Drawing.Size(107, 17);
            this.GainAccessEmergencyRadioButton.TabIndex = 2;
            this.GainAccessEmergencyRadioButton.Text = "Emergency Access";
            this.GainAccessEmergencyRadioButton.UseVisualStyleBackColor = true;
            // 
            // GainAccessWithCodeRadioButton
            // 
            this.GainAccessWithCodeRadioButton.AutoSize = true;
            this.GainAccessWithCodeRadioButton.Location = new System.Drawing.Point(6, 42);
            this.GainAccessWithCodeRadioButton.Name = "GainAccessWithCodeRadioButton";
            this.GainAccessWithCodeRadioButton.Size = new System.Drawing.Size(106, 17);
            this.GainAccessWithCodeRadioButton.TabIndex = 1;
            this.GainAccessWithCodeRadioButton.Text = "With Access Code";
            this.GainAccessWithCodeRadioButton.UseVisualStyleBackColor = true;
            // 
            // GainAccessWithoutCodeRadioButton
            // 
            this.GainAccessWithoutCodeRadioButton.AutoSize = true;
            this.GainAccessWithoutCodeRadioButton.Checked = true;
            this.GainAccessWithoutCodeRadioButton.Location = new System.Drawing.Point(6, 19);
            this.GainAccessWithoutCodeRadioButton.Name = "GainAccessWithoutCodeRadioButton";
            this.GainAccessWithoutCodeRadioButton.Size = new System.Drawing.Size(122, 17);
            this.GainAccessWithoutCodeRadioButton.TabIndex = 0;
            this.GainAccessWithoutCodeRadioButton.TabStop = true;
            this.GainAccessWithoutCodeRadioButton.Text = "Without Access Code";
            this.GainAccessWithoutCodeRadioButton.UseVisualStyleBackColor = true;
            // 
            // GainAccessPatientComboBox
            // 
            this.GainAccessPatientComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.GainAccessPatientComboBox.FormattingEnabled = true;
            this.GainAccessPatientComboBox.Location = new System.Drawing.Point(88, 22);
            this.GainAccessPatientComboBox.Name = "GainAccessPatientComboBox";
            this.GainAccessPatientComboBox.Size = new System.Drawing.Size(260, 21);
            this.GainAccessPatientComboBox.TabIndex = 1;
            this.GainAccessPatientComboBox.SelectedIndexChanged += new System.EventHandler(this.GainAccessPatientComboBox_SelectedIndexChanged);
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(39, 25);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(43, 13);
            this.label42.TabIndex = 0;
            this.label42.Text = "Patient:";
            // 
            // RemoveDocumentPage
            // 
            this.RemoveDocumentPage.Controls.Add(this.groupBox9);
            this.RemoveDocumentPage.Controls.Add(this.RemoveReturnStatusTextBox);
            this.RemoveDocumentPage.Controls.Add(this.label30);
            this.RemoveDocumentPage.Controls.Add(this.groupBox7);
            this.RemoveDocumentPage.Controls.Add(this.RemoveDocumentButton);
            this.RemoveDocumentPage.Controls.Add(this.RemoveReasonComboBox);
            this.RemoveDocumentPage.Controls.Add(this.label29);
            this.RemoveDocumentPage.Controls.Add(this.RemoveDocumentComboBox);
            this.RemoveDocumentPage.Controls.Add(this.label28);
            this.RemoveDocumentPage.Controls.Add(this.RemoveEpisodeComboBox);
            this.RemoveDocumentPage.Controls.Add(this.label27);
            this.RemoveDocumentPage.Controls.Add(this.RemovePatientComboBox);
            this.RemoveDocumentPage.Controls.Add(this.label26);
            this.RemoveDocumentPage.Location = new System.Drawing.Point(4, 22);
            this.RemoveDocumentPage.Name = "RemoveDocumentPage";
            this.RemoveDocumentPage.Padding = new System.Windows.Forms.Padding(3);
            this.RemoveDocumentPage.Size = new System.Drawing.Size(1208, 687);
            this.RemoveDocumentPage.TabIndex = 7;
            this.RemoveDocumentPage.Text = "Remove Document";
            this.RemoveDocumentPage.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.RemovePcehrAuditGridView);
            this.groupBox9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox9.Location = new System.Drawing.Point(6, 228);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(1196, 453);
            this.groupBox9.TabIndex = 12;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "PCEHR Audit";
            // 
            // RemovePcehrAuditGridView
            // 
            this.RemovePcehrAuditGridView.AllowUserToAddRows = false;
            this.RemovePcehrAuditGridView.AllowUserToDeleteRows = false;
            this.RemovePcehrAuditGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.RemovePcehrAuditGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.RemovePcehrAuditGridView.DataSource = this.pcehrAuditBindingSource;
            this.RemovePcehrAuditGridView.Location = new System.Drawing.Point(3, 16);
            this.RemovePcehrAuditGridView.Name = "RemovePcehrAuditGridView";
            this.RemovePcehrAuditGridView.ReadOnly = true;
            this.RemovePcehrAuditGridView.Size = new System.Drawing.Size(1190, 434);
            this.RemovePcehrAuditGridView.TabIndex = 0;
            this.RemovePcehrAuditGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.RemovePcehrAuditGridView_CellClick);
            // 
            // pcehrAuditBindingSource
            // 
            this.pcehrAuditBindingSource.DataMember = "PcehrAudit";
            this.pcehrAuditBindingSource.DataSource = this.pcehrDataStoreDataSet;
            // 
            // RemoveReturnStatusTextBox
            // 
            this.RemoveReturnStatusTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.RemoveReturnStatusTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.RemoveReturnStatusTextBox.Location = new System.Drawing.Point(88, 196);
            this.RemoveReturnStatusTextBox.Name = "RemoveReturnStatusTextBox";
            this.RemoveReturnStatusTextBox.ReadOnly = true;
            this.RemoveReturnStatusTextBox.Size = new System.Drawing.Size(770, 20);
            this.RemoveReturnStatusTextBox.TabIndex = 11;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(39, 199);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(40, 13);
            this.label30.TabIndex = 10;
            this.label30.Text = "Status:";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.RemoveHospitalCodeSystemTextBox);
            this.groupBox7.Controls.Add(this.label31);
            this.groupBox7.Controls.Add(this.RemoveHospitalCodeTextBox);
            this.groupBox7.Controls.Add(this.label32);
            this.groupBox7.Controls.Add(this.RemoveMrnTextBox);
            this.groupBox7.Controls.Add(this.label33);
            this.groupBox7.Controls.Add(this.RemoveAdmissionDateTextBox);
            this.groupBox7.Controls.Add(this.label34);
            this.groupBox7.Controls.Add(this.RemoveDocumentSetIdTextBox);
            this.groupBox7.Controls.Add(this.label35);
            this.groupBox7.Location = new System.Drawing.Point(400, 22);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(458, 162);
            this.groupBox7.TabIndex = 9;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Required Data for Web Service Call";
            // 
            // RemoveHospitalCodeSystemTextBox
            // 
            this.RemoveHospitalCodeSystemTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.RemoveHospitalCodeSystemTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.RemoveHospitalCodeSystemTextBox.Location = new System.Drawing.Point(137, 24);
            this.RemoveHospitalCodeSystemTextBox.Name = "RemoveHospitalCodeSystemTextBox";
            this.RemoveHospitalCodeSystemTextBox.ReadOnly = true;
            this.RemoveHospitalCodeSystemTextBox.Size = new System.Drawing.Size(315, 20);
            this.RemoveHospitalCodeSystemTextBox.TabIndex = 1;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(6, 27);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(113, 13);
            this.label31.TabIndex = 0;
            this.label31.Text = "Hospital Code System:";
            // 
            // RemoveHospitalCodeTextBox
            // 
            this.RemoveHospitalCodeTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.RemoveHospitalCodeTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.RemoveHospitalCodeTextBox.Location = new System.Drawing.Point(137, 50);
            this.RemoveHospitalCodeTextBox.Name = "RemoveHospitalCodeTextBox";
            this.RemoveHospitalCodeTextBox.ReadOnly = true;
            this.RemoveHospitalCodeTextBox.Size = new System.Drawing.Size(315, 20);
            this.RemoveHospitalCodeTextBox.TabIndex = 3;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(6, 53);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(76, 13);
            this.label32.TabIndex = 2;
            this.label32.Text = "Hospital Code:";
            // 
            // RemoveMrnTextBox
            // 
            this.RemoveMrnTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.RemoveMrnTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.RemoveMrnTextBox.Location = new System.Drawing.Point(137, 76);
            this.RemoveMrnTextBox.Name = "RemoveMrnTextBox";
            this.RemoveMrnTextBox.ReadOnly = true;
            this.RemoveMrnTextBox.Size = new System.Drawing.Size(315, 20);
            this.RemoveMrnTextBox.TabIndex = 5;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(6, 79);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(125, 13);
            this.label33.TabIndex = 4;
            this.label33.Text = "Medical Record Number:";
            // 
            // RemoveAdmissionDateTextBox
            // 
            this.RemoveAdmissionDateTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.RemoveAdmissionDateTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.RemoveAdmissionDateTextBox.Location = new System.Drawing.Point(137, 102);
            this.RemoveAdmissionDateTextBox.Name = "RemoveAdmissionDateTextBox";
            this.RemoveAdmissionDateTextBox.ReadOnly = true;
            this.RemoveAdmissionDateTextBox.Size = new System.Drawing.Size(315, 20);
            this.RemoveAdmissionDateTextBox.TabIndex = 7;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(6, 105);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(83, 13);
            this.label34.TabIndex = 6;
            this.label34.Text = "Admission Date:";
            // 
            // RemoveDocumentSetIdTextBox
            // 
            this.RemoveDocumentSetIdTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.RemoveDocumentSetIdTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.RemoveDocumentSetIdTextBox.Location = new System.Drawing.Point(137, 128);
            this.RemoveDocumentSetIdTextBox.Name = "RemoveDocumentSetIdTextBox";
            this.RemoveDocumentSetIdTextBox.ReadOnly = true;
            this.RemoveDocumentSetIdTextBox.Size = new System.Drawing.Size(315, 20);
            this.RemoveDocumentSetIdTextBox.TabIndex = 9;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(6, 131);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(88, 13);
            this.label35.TabIndex = 8;
            this.label35.Text = "Document Set Id:";
            // 
            // RemoveDocumentButton
            // 
            this.RemoveDocumentButton.Location = new System.Drawing.Point(88, 130);
            this.RemoveDocumentButton.Name = "RemoveDocumentButton";
            this.RemoveDocumentButton.Size = new System.Drawing.Size(214, 23);
            this.RemoveDocumentButton.TabIndex = 8;
            this.RemoveDocumentButton.Text = "Remove Document";
            this.RemoveDocumentButton.UseVisualStyleBackColor = true;
            this.RemoveDocumentButton.Click += new System.EventHandler(this.RemoveDocumentButton_Click);
            // 
            // RemoveReasonComboBox
            // 
            this.RemoveReasonComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RemoveReasonComboBox.FormattingEnabled = true;
            this.RemoveReasonComboBox.Location = new System.Drawing.Point(88, 103);
            this.RemoveReasonComboBox.Name = "RemoveReasonComboBox";
            this.RemoveReasonComboBox.Size = new System.Drawing.Size(260, 21);
            this.RemoveReasonComboBox.TabIndex = 7;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(36, 106);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(47, 13);
            this.label29.TabIndex = 6;
            this.label29.Text = "Reason:";
            // 
            // RemoveDocumentComboBox
            // 
            this.RemoveDocumentComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RemoveDocumentComboBox.FormattingEnabled = true;
            this.RemoveDocumentComboBox.Location = new System.Drawing.Point(88, 76);
            this.RemoveDocumentComboBox.Name = "RemoveDocumentComboBox";
            this.RemoveDocumentComboBox.Size = new System.Drawing.Size(260, 21);
            this.RemoveDocumentComboBox.TabIndex = 5;
            this.RemoveDocumentComboBox.SelectedIndexChanged += new System.EventHandler(this.RemoveDocumentComboBox_SelectedIndexChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(23, 79);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(59, 13);
            this.label28.TabIndex = 4;
            this.label28.Text = "Document:";
            // 
            // RemoveEpisodeComboBox
            // 
            this.RemoveEpisodeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RemoveEpisodeComboBox.FormattingEnabled = true;
            this.RemoveEpisodeComboBox.Location = new System.Drawing.Point(88, 49);
            this.RemoveEpisodeComboBox.Name = "RemoveEpisodeComboBox";
            this.RemoveEpisodeComboBox.Size = new System.Drawing.Size(260, 21);
            this.RemoveEpisodeComboBox.TabIndex = 3;
            this.RemoveEpisodeComboBox.SelectedIndexChanged += new System.EventHandler(this.RemoveEpisodeComboBox_SelectedIndexChanged);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(34, 52);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(48, 13);
            this.label27.TabIndex = 2;
            this.label27.Text = "Episode:";
            // 
            // RemovePatientComboBox
            // 
            this.RemovePatientComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RemovePatientComboBox.FormattingEnabled = true;
            this.RemovePatientComboBox.Location = new System.Drawing.Point(88, 22);
            this.RemovePatientComboBox.Name = "RemovePatientComboBox";
            this.RemovePatientComboBox.Size = new System.Drawing.Size(260, 21);
            this.RemovePatientComboBox.TabIndex = 1;
            this.RemovePatientComboBox.SelectedIndexChanged += new System.EventHandler(this.RemovePatientComboBox_SelectedIndexChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(39, 25);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(43, 13);
            this.label26.TabIndex = 0;
            this.label26.Text = "Patient:";
            // 
            // UploadSupersedePage
            // 
            this.UploadSupersedePage.Controls.Add(this.numericUpDown1);
            this.UploadSupersedePage.Controls.Add(this.groupBox8);
            this.UploadSupersedePage.Controls.Add(this.UploadRemoveAttachmentButton);
            this.UploadSupersedePage.Controls.Add(this.UploadServiceMessagesTextBox);
            this.UploadSupersedePage.Controls.Add(this.UploadReturnStatusLabel);
            this.UploadSupersedePage.Controls.Add(this.UploadAddAttachmentButton);
            this.UploadSupersedePage.Controls.Add(this.UploadSelectDocumentButton);
            this.UploadSupersedePage.Controls.Add(this.UploadEpisodeComboBox);
            this.UploadSupersedePage.Controls.Add(this.UploadPatientComboBox);
            this.UploadSupersedePage.Controls.Add(this.groupBox3);
            this.UploadSupersedePage.Controls.Add(this.UploadEpisodeLabel);
            this.UploadSupersedePage.Controls.Add(this.UploadPatientLabel);
            this.UploadSupersedePage.Controls.Add(this.UploadOrSupersedeButton);
            this.UploadSupersedePage.Controls.Add(this.UploadReturnStatusTextBox);
            this.UploadSupersedePage.Location = new System.Drawing.Point(4, 22);
            this.UploadSupersedePage.Name = "UploadSupersedePage";
            this.UploadSupersedePage.Padding = new System.Windows.Forms.Padding(3);
            this.UploadSupersedePage.Size = new System.Drawing.Size(1208, 687);
            this.UploadSupersedePage.TabIndex = 6;
            this.UploadSupersedePage.Text = "Upload/Supersede";
            this.UploadSupersedePage.UseVisualStyleBackColor = true;
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(1100, 28);
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(46, 20);
            this.numericUpDown1.TabIndex = 24;
            this.numericUpDown1.Visible = false;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.UploadQueueGridView);
            this.groupBox8.Controls.Add(this.UploadPcehrAuditGridView);
            this.groupBox8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox8.Location = new System.Drawing.Point(6, 345);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(1078, 336);
            this.groupBox8.TabIndex = 23;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "PCEHR Audit and Message Queue";
            // 
            // UploadQueueGridView
            // 
            this.UploadQueueGridView.AllowUserToAddRows = false;
            this.UploadQueueGridView.AllowUserToDeleteRows = false;
            this.UploadQueueGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UploadQueueGridView.AutoGenerateColumns = false;
            this.UploadQueueGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.UploadQueueGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.pcehrMessageQueueIdDataGridViewTextBoxColumn,
            this.sourceSystemSetIdDataGridViewTextBoxColumn,
            this.sourceSystemDocumentIdDataGridViewTextBoxColumn,
            this.queueOperationDataGridViewTextBoxColumn,
            this.queueStatusDataGridViewTextBoxColumn,
            this.Details,
            this.dataGridViewTextBoxColumn18,
            this.dataGridViewTextBoxColumn19,
            this.dataGridViewTextBoxColumn23,
            this.dataGridViewTextBoxColumn24,
            this.dataGridViewTextBoxColumn25,
            this.dataGridViewTextBoxColumn26});
            this.UploadQueueGridView.DataSource = this.pcehrMessageQueueBindingSource;
            this.UploadQueueGridView.Location = new System.Drawing.Point(3, 160);
            this.UploadQueueGridView.Name = "UploadQueueGridView";
            this.UploadQueueGridView.ReadOnly = true;
            this.UploadQueueGridView.Size = new System.Drawing.Size(1069, 170);
            this.UploadQueueGridView.TabIndex = 1;
            this.UploadQueueGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UploadQueueGridView_CellClick);
            // 
            // pcehrMessageQueueIdDataGridViewTextBoxColumn
            // 
            this.pcehrMessageQueueIdDataGridViewTextBoxColumn.DataPropertyName = "PcehrMessageQueueId";
            this.pcehrMessageQueueIdDataGridViewTextBoxColumn.HeaderText = "PcehrMessageQueueId";
            this.pcehrMessageQueueIdDataGridViewTextBoxColumn.Name = "pcehrMessageQueueIdDataGridViewTextBoxColumn";
            this.pcehrMessageQueueIdDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // sourceSystemSetIdDataGridViewTextBoxColumn
            // 
            this.sourceSystemSetIdDataGridViewTextBoxColumn.DataPropertyName = "SourceSystemSetId";
            this.sourceSystemSetIdDataGridViewTextBoxColumn.HeaderText = "SourceSystemSetId";
            this.sourceSystemSetIdDataGridViewTextBoxColumn.Name = "sourceSystemSetIdDataGridViewTextBoxColumn";
            this.sourceSystemSetIdDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // sourceSystemDocumentIdDataGridViewTextBoxColumn
            // 
            this.sourceSystemDocumentIdDataGridViewTextBoxColumn.DataPropertyName = "SourceSystemDocumentId";
            this.sourceSystemDocumentIdDataGridViewTextBoxColumn.HeaderText = "SourceSystemDocumentId";
            this.sourceSystemDocumentIdDataGridViewTextBoxColumn.Name = "sourceSystemDocumentIdDataGridViewTextBoxColumn";
            this.sourceSystemDocumentIdDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // queueOperationDataGridViewTextBoxColumn
            // 
            this.queueOperationDataGridViewTextBoxColumn.DataPropertyName = "QueueOperation";
            this.queueOperationDataGridViewTextBoxColumn.HeaderText = "QueueOperation";
            this.queueOperationDataGridViewTextBoxColumn.Name = "queueOperationDataGridViewTextBoxColumn";
            this.queueOperationDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // queueStatusDataGridViewTextBoxColumn
            // 
            this.queueStatusDataGridViewTextBoxColumn.DataPropertyName = "QueueStatus";
            this.queueStatusDataGridViewTextBoxColumn.HeaderText = "QueueStatus";
            this.queueStatusDataGridViewTextBoxColumn.Name = "queueStatusDataGridViewTextBoxColumn";
            this.queueStatusDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // Details
            // 
        }

        private System.Windows.Forms.Label AccessStatusLabel;
        private System.Windows.Forms.TextBox AccessStatusTextBox;
        private System.Windows.Forms.Label AdvertisedStatusLabel;
        private System.Windows.Forms.TextBox AdvertisedStatusTextBox;
        private System.Windows.Forms.TabPage AuthenticationPage;
        private System.Windows.Forms.RadioButton AuthorisedEmployeeButton;
        private System.Windows.Forms.DataGridView ChangeHistoryGridView;
        private System.Windows.Forms.TabPage ChangeHistoryPage;
        private System.Windows.Forms.ComboBox ChangeHistoryPatientComboBox;
        private System.Windows.Forms.TextBox CheckForPcehrServiceMessagesTextBox;
        private System.Windows.Forms.Label CheckParticipationErrorIndicatorLabel;
        private System.Windows.Forms.TabPage CheckPcehrPage;
        private System.Windows.Forms.Button CheckPcehrStatusButton;
        private System.Windows.Forms.Label ConsentAdmissionDateLabel;
        private System.Windows.Forms.TextBox ConsentAdmissionDateTextBox;
        private System.Windows.Forms.TextBox ConsentConsentTextBox;
        private System.Windows.Forms.ComboBox ConsentEpisodeComboBox;
        private System.Windows.Forms.TextBox ConsentErrorIndicatorTextBox;
        private System.Windows.Forms.Label ConsentHospitalCodeLabel;
        private System.Windows.Forms.Label ConsentHospitalCodeSystemLabel;
        private System.Windows.Forms.TextBox ConsentHospitalCodeSystemTextBox;
        private System.Windows.Forms.TextBox ConsentHospitalCodeTextBox;
        private System.Windows.Forms.Label ConsentLabel;
        private System.Windows.Forms.Label ConsentMrnLabel;
        private System.Windows.Forms.TextBox ConsentMrnTextBox;
        private System.Windows.Forms.ComboBox ConsentPatientComboBox;
        private System.Windows.Forms.TextBox ConsentServiceMessagesTextBox;
        private System.Windows.Forms.Button CreateDocAddAttachmentButton;
        private System.Windows.Forms.DateTimePicker CreateDocAdmissionDateTimePicker;
        private System.Windows.Forms.BindingSource CreateDocAttachmentBindingSource;
        private System.Windows.Forms.Label CreateDocAttachmentLabel;
        private System.Windows.Forms.DataGridView CreateDocAttachmentsDataGridView;
        private System.Windows.Forms.Label CreateDocAuthorFamilyNameLabel;
        private System.Windows.Forms.TextBox CreateDocAuthorFamilyNameTextBox;
        private System.Windows.Forms.Label CreateDocAuthorGivenNameLabel;
        private System.Windows.Forms.TextBox CreateDocAuthorGivenNameTextBox;
        private System.Windows.Forms.GroupBox CreateDocAuthorGroupBox;
        private System.Windows.Forms.TextBox CreateDocAuthorLocalIdentifierTextBox;
        private System.Windows.Forms.Label CreateDocAuthorSuffixLabel;
        private System.Windows.Forms.TextBox CreateDocAuthorSuffixTextBox;
        private System.Windows.Forms.Label CreateDocAuthorTitleLabel;
        private System.Windows.Forms.TextBox CreateDocAuthorTitleTextBox;
        private System.Windows.Forms.Label CreateDocAuthorTypeLabel;
        private System.Windows.Forms.Button CreateDocCreateAndUploadButton;
        private System.Windows.Forms.Button CreateDocCreateCdaDocumentButton;
        private System.Windows.Forms.DateTimePicker CreateDocCreationDateTimePicker;
        private System.Windows.Forms.DateTimePicker CreateDocDischargeDateTimePicker;
        private System.Windows.Forms.Label CreateDocDischargeLabel;
        private System.Windows.Forms.Label CreateDocDocumentCreationLabel;
        private System.Windows.Forms.GroupBox CreateDocDocumentGroupBox;
        private System.Windows.Forms.ComboBox CreateDocDocumentStatusComboBox;
        private System.Windows.Forms.Label CreateDocDocumentStatusLabel;
        private System.Windows.Forms.TextBox CreateDocDocumentTextBox;
        private System.Windows.Forms.GroupBox CreateDocEncounterPeriodGroupBox;
        private System.Windows.Forms.Label CreateDocLocalIdentifierLabel;
        private System.Windows.Forms.ComboBox CreateDocModeOfSeparationComboBox;
        private System.Windows.Forms.Label CreateDocModeOfSeparationLabel;
        private System.Windows.Forms.TabPage CreateDocPage;
        private System.Windows.Forms.ComboBox CreateDocPatientComboBox;
        private System.Windows.Forms.Label CreateDocPatientLabel;
        private System.Windows.Forms.Button CreateDocRemoveAttachmentButton;
        private System.Windows.Forms.Button CreateDocSelectDocumentButton;
        private System.Windows.Forms.Label CreateDocSelectDocumentLabel;
        private System.Windows.Forms.Label CreateDocSpecialtyLabel;
        private System.Windows.Forms.TextBox CreateDocSpecialtyTextBox;
        private System.Windows.Forms.Label CreateDocStatusLabel;
        private System.Windows.Forms.TextBox CreateDocStatusTextBox;
        private System.Windows.Forms.RadioButton CreateDocTypeRadioButton1;
        private System.Windows.Forms.RadioButton CreateDocTypeRadioButton2;
        private System.Windows.Forms.Label DateOfBirthLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn Details;
        private System.Windows.Forms.RadioButton DisclosePcehrRadioButton;
        private System.Windows.Forms.TabPage DocListPage;
        private System.Windows.Forms.ComboBox DocListPatientComboBox;
        private System.Windows.Forms.DataGridView DocumentListGridView;
        private System.Windows.Forms.Label DomainLabel;
        private System.Windows.Forms.TextBox DomainTextBox;
        private System.Windows.Forms.ComboBox DownloadDocPatientComboBox;
        private System.Windows.Forms.TabPage DownloadDocumentPage;
        private System.Windows.Forms.Label EnvironmentLabel;
        private System.Windows.Forms.Label FamilyNameLabel;
        private System.Windows.Forms.TextBox FamilyNameTextBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileSize;
        private System.Windows.Forms.TabPage GainAccessPage;
        private System.Windows.Forms.ComboBox GainAccessPatientComboBox;
        private System.Windows.Forms.Label GivenNamesLabel;
        private System.Windows.Forms.TextBox GivenNamesTextBox;
        private System.Windows.Forms.RadioButton HealthProviderIndividualButton;
        private System.Windows.Forms.TabControl HipsTestHarnessTabControl;
        private System.Windows.Forms.Label HospitalCodeLabel;
        private System.Windows.Forms.Label HospitalCodeSystemLabel;
        private System.Windows.Forms.Label HpiILabel;
        private System.Windows.Forms.TextBox HpiITextBox;
        private System.Windows.Forms.Label IhiLabel;
        private System.Windows.Forms.GroupBox IhiLookupAuditsGroupBox;
        private System.Windows.Forms.Label IhiLookupReturnStatusLabel;
        private System.Windows.Forms.TextBox IhiLookupReturnStatusTextBox;
        private System.Windows.Forms.Label IhiRecordStatusLabel;
        private System.Windows.Forms.TextBox IhiRecordStatusTextBox;
        private System.Windows.Forms.Label IhiStatusLabel;
        private System.Windows.Forms.TextBox IhiStatusTextBox;
        private System.Windows.Forms.TextBox IhiTextBox;
        private System.Windows.Forms.RadioButton InteractiveUserButton;
        private System.Windows.Forms.Label LabelCreateDocAdmission;
        private System.Windows.Forms.TextBox LastValidatedDateTimeTextBox;
        private System.Windows.Forms.Label LastVerifiedDateTimeLabel;
        private System.Windows.Forms.Button ListRecentParticipationButton;
        private System.Windows.Forms.Label LoginLabel;
        private System.Windows.Forms.TextBox LoginTextBox;
        private System.Windows.Forms.Label MedicalRecordNumberLabel;
        private System.Windows.Forms.Label NameLabel;
        private System.Windows.Forms.TextBox NameTextBox;
        private System.Windows.Forms.NumericUpDown NumberOfEpisodes;
        private System.Windows.Forms.DataGridView PatientParticipationGridView;
        private System.Windows.Forms.Label PatientParticipationLabel;
        private System.Windows.Forms.GroupBox PcehrDataStoreResultsGroupBox;
        private System.Windows.Forms.TextBox PcehrExistsReturnStatusTextBox;
        private System.Windows.Forms.PictureBox PcehrViewLoadingpictureBox;
        private System.Windows.Forms.TabPage PcehrViewPage;
        private System.Windows.Forms.ComboBox PcehrViewPatientComboBox;
        private System.Windows.Forms.WebBrowser PcehrViewWebBrowser;
        private System.Windows.Forms.TabPage ProviderSearchPage;
        private System.Windows.Forms.TextBox RecentHospitalCodeSystemTextBox;
        private System.Windows.Forms.DateTimePicker RecentParticipationDatePicker;
        private System.Windows.Forms.Label RecentParticipationErrorIndicatorLabel;
        private System.Windows.Forms.TextBox RecentParticipationErrorIndicatorTextBox;
        private System.Windows.Forms.TextBox RecentSinceDateTextBox;
        private System.Windows.Forms.Button RecordConsentButton;
        private System.Windows.Forms.TabPage RecordConsentPage;
        private System.Windows.Forms.GroupBox RecordConsentParametersGroupBox;
        private System.Windows.Forms.Button RecordPcehrDisclosureButton;
        private System.Windows.Forms.Label RedStarLabel;
        private System.Windows.Forms.TabPage RegisterUpdatePage;
        private System.Windows.Forms.RadioButton ReinstateConsentRadioButton;
        private System.Windows.Forms.TabPage RemoveDocumentPage;
        private System.Windows.Forms.ComboBox RemovePatientComboBox;
        private System.Windows.Forms.DataGridView RemovePcehrAuditGridView;
        private System.Windows.Forms.ComboBox RemoveReasonComboBox;
        private System.Windows.Forms.Label RoleLabel;
        private System.Windows.Forms.Button SendDocAddAttachmentButton;
        private System.Windows.Forms.DataGridView SendDocAttachmentDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn SendDocAttachmentFileName;
        private System.Windows.Forms.GroupBox SendDocDocumentGroupBox;
        private System.Windows.Forms.ComboBox SendDocDocumentTypeComboBox;
        private System.Windows.Forms.Label SendDocDocumentTypeLabel;
        private System.Windows.Forms.DateTimePicker SendDocExpiryDateTimePicker;
        private System.Windows.Forms.Label SendDocExpiryLabel;
        private System.Windows.Forms.TabPage SendDocPage;
        private System.Windows.Forms.GroupBox SendDocReceiverGroupBox;
        private System.Windows.Forms.ComboBox SendDocReceiverIndividualComboBox;
        private System.Windows.Forms.Label SendDocReceiverIndividualLabel;
        private System.Windows.Forms.ComboBox SendDocReceiverOrganisationComboBox;
        private System.Windows.Forms.Label SendDocReceiverOrganisationLabel;
        private System.Windows.Forms.Button SendDocRemoveAttachmentButton;
        private System.Windows.Forms.Button SendDocSelectDocButton;
        private System.Windows.Forms.Label SendDocSelectDocumentLabel;
        private System.Windows.Forms.TextBox SendDocSelectDocumentTextBox;
        private System.Windows.Forms.Button SendDocSendDocumentButton;
        private System.Windows.Forms.GroupBox SendDocSenderGroupBox;
        private System.Windows.Forms.ComboBox SendDocSenderIndividualComboBox;
        private System.Windows.Forms.Label SendDocSenderIndividualLabel;
        private System.Windows.Forms.ComboBox SendDocSenderOrganisationComboBox;
        private System.Windows.Forms.Label SendDocSenderOrganisationLabel;
        private System.Windows.Forms.Label SendDocStarlabel;
        private System.Windows.Forms.Label SendDocStatusLabel;
        private System.Windows.Forms.TextBox SendDocStatusTextBox;
        private System.Windows.Forms.Label SexLabel;
        private System.Windows.Forms.TextBox SexTextBox;
        private System.Windows.Forms.Button SinglePatientParticipationButton;
        private System.Windows.Forms.TextBox SinglePatientParticipationErrorIndicatorTextBox;
        private System.Windows.Forms.TextBox SinglePatientParticipationHospitalCodeSystemTextBox;
        private System.Windows.Forms.TextBox SinglePatientParticipationHospitalCodeTextBox;
        private System.Windows.Forms.TextBox SinglePatientParticipationMrnTextBox;
        private System.Windows.Forms.RadioButton UndoDisclosureRadioButton;
        private System.Windows.Forms.Button UploadAddAttachmentButton;
        private System.Windows.Forms.Label UploadAdmissionDateLabel;
        private System.Windows.Forms.TextBox UploadAdmissionDateTextBox;
        private System.Windows.Forms.DataGridView UploadAttachmentsGridView;
        private System.Windows.Forms.Label UploadAttachmentsLabel;
        private System.Windows.Forms.Label UploadCdaDocumentLabel;
        private System.Windows.Forms.TextBox UploadCdaDocumentTextBox;
        private System.Windows.Forms.ComboBox UploadEpisodeComboBox;
        private System.Windows.Forms.Label UploadEpisodeLabel;
        private System.Windows.Forms.TextBox UploadHospitalCodeSystemTextBox;
        private System.Windows.Forms.TextBox UploadHospitalCodeTextBox;
        private System.Windows.Forms.Label UploadMrnLabel;
        private System.Windows.Forms.TextBox UploadMrnTextBox;
        private System.Windows.Forms.Button UploadOrSupersedeButton;
        private System.Windows.Forms.ComboBox UploadPatientComboBox;
        private System.Windows.Forms.Label UploadPatientLabel;
        private System.Windows.Forms.DataGridView UploadPcehrAuditGridView;
        private System.Windows.Forms.DataGridView UploadQueueGridView;
        private System.Windows.Forms.Button UploadRemoveAttachmentButton;
        private System.Windows.Forms.Label UploadReturnStatusLabel;
        private System.Windows.Forms.TextBox UploadReturnStatusTextBox;
        private System.Windows.Forms.Button UploadSelectDocumentButton;
        private System.Windows.Forms.TextBox UploadServiceMessagesTextBox;
        private System.Windows.Forms.TabPage UploadSupersedePage;
        private System.Windows.Forms.RadioButton WithdrawConsentRadioButton;
        private System.Windows.Forms.Button addEpisodeButton;
        private System.Windows.Forms.BindingSource attachmentBindingSource;
        private System.Windows.Forms.Button btnCheckForSmd;
        private System.Windows.Forms.Button btnProviderSearchClear;
        private System.Windows.Forms.Button btnReadinessReport;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.ComboBox cmbAccessingHpio;
        private System.Windows.Forms.ComboBox cmbDocumentType;
        private System.Windows.Forms.ComboBox cmbOccupation;
        private System.Windows.Forms.ComboBox cmbOrganisation;
        private System.Windows.Forms.ComboBox cmbServiceClassification;
        private System.Windows.Forms.ComboBox cmbSex;
        private System.Windows.Forms.ComboBox cmbState;
        private System.Windows.Forms.BindingSource codeSystemBindingSource;
        private HIPS.DemoHarness.PcehrDataStoreDataSetTableAdapters.CodeSystemTableAdapter codeSystemTableAdapter;
        private System.Windows.Forms.DataGridViewImageColumn contentsDataGridViewImageColumn;
        private System.Windows.Forms.DataGridViewImageColumn contentsDataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn contentsDataGridViewImageColumn2;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
        private System.Windows.Forms.DataGridViewTextBoxColumn dateCreatedDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dateModifiedDataGridViewTextBoxColumn;
        private System.Windows.Forms.BindingSource documentTypeBindingSource;
        private HIPS.DemoHarness.P2P_P2PDataStoreDevDataSetTableAdapters.DocumentTypeTableAdapter documentTypeTableAdapter;
        private System.Windows.Forms.ComboBox environmentComboBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn filePathDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn filePathDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn filePathDataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn fileSizeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn fileSizeDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn fileSizeDataGridViewTextBoxColumn2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.ComboBox hl7ComboBox;
        private System.Windows.Forms.BindingSource hospitalCodeBindingSource;
        private System.Windows.Forms.BindingSource hospitalCodeBindingSource1;
        private HIPS.DemoHarness.PcehrDataStoreDataSetTableAdapters.HospitalCodeTableAdapter hospitalCodeTableAdapter;
        private System.Windows.Forms.DataGridViewTextBoxColumn hpiODataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ihiDataGridViewTextBoxColumn;
        private System.Windows.Forms.BindingSource ihiLookupAuditBindingSource;
        private HIPS.DemoHarness.PcehrDataStoreDataSetTableAdapters.IhiLookupAuditTableAdapter ihiLookupAuditTableAdapter;
        private System.Windows.Forms.TextBox inputBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label100;
        private System.Windows.Forms.Label label101;
        private System.Windows.Forms.Label label102;
        private System.Windows.Forms.Label label103;
        private System.Windows.Forms.Label label104;
        private System.Windows.Forms.Label label105;
        private System.Windows.Forms.Label label106;
        private System.Windows.Forms.Label label107;
        private System.Windows.Forms.Label label108;
        private System.Windows.Forms.Label label109;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label110;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.Label label82;
        private System.Windows.Forms.Label label83;
        private System.Windows.Forms.Label label84;
        private System.Windows.Forms.Label label85;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.Label label87;
        private System.Windows.Forms.Label label88;
        private System.Windows.Forms.Label label89;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label90;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.Label label92;
        private System.Windows.Forms.Label label93;
        private System.Windows.Forms.Label label94;
        private System.Windows.Forms.Label label95;
        private System.Windows.Forms.Label label96;
        private System.Windows.Forms.Label label97;
        private System.Windows.Forms.Label label98;
        private System.Windows.Forms.Label label99;
        private System.Windows.Forms.Label lblAccessingHpio;
        private System.Windows.Forms.Label lblResult;
        private System.Windows.Forms.Button notifyPasButton;
        private System.Windows.Forms.Button notifyPathButton;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.TextBox outputBox;
        private HIPS.DemoHarness.P2P_P2PDataStoreDevDataSet p2P_P2PDataStoreDevDataSet;
        private System.Windows.Forms.Label pathReportLabel;
        private System.Windows.Forms.Button pathReportSelectButton;
        private System.Windows.Forms.TextBox pathReportTextBox;
        private System.Windows.Forms.BindingSource patientBindingSource;
        private System.Windows.Forms.BindingSource patientMasterBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn patientMasterIdDataGridViewTextBoxColumn;
        private HIPS.DemoHarness.PcehrDataStoreDataSetTableAdapters.PatientMasterTableAdapter patientMasterTableAdapter;
        private HIPS.DemoHarness.PcehrDataStoreDataSetTableAdapters.PatientTableAdapter patientTableAdapter;
        private System.Windows.Forms.BindingSource pcehrAuditBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn pcehrAuditIdDataGridViewTextBoxColumn;
        private HIPS.DemoHarness.PcehrDataStoreDataSetTableAdapters.PcehrAuditTableAdapter pcehrAuditTableAdapter;
        private HIPS.DemoHarness.PcehrDataStoreDataSet pcehrDataStoreDataSet;
        private System.Windows.Forms.BindingSource pcehrDataStoreDataSetBindingSource;
        private System.Windows.Forms.BindingSource pcehrMessageQueueBindingSource;
        private HIPS.DemoHarness.PcehrDataStoreDataSetTableAdapters.PcehrMessageQueueTableAdapter pcehrMessageQueueTableAdapter;
        private System.Windows.Forms.BindingSource providerIndividualBindingSource;
        private System.Windows.Forms.BindingSource providerIndividualBindingSource1;
        private HIPS.DemoHarness.P2P_P2PDataStoreDevDataSetTableAdapters.ProviderIndividualTableAdapter providerIndividualTableAdapter;
        private System.Windows.Forms.BindingSource providerOrganisationBindingSource;
        private System.Windows.Forms.BindingSource providerOrganisationBindingSource1;
        private HIPS.DemoHarness.P2P_P2PDataStoreDevDataSetTableAdapters.ProviderOrganisationTableAdapter providerOrganisationTableAdapter;
        private System.Windows.Forms.DataGridViewTextBoxColumn requestDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn responseDataGridViewTextBoxColumn;
        private System.Windows.Forms.RichTextBox rtbStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn serviceMessageDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn serviceNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView tab2AuditDataGridView;
        private System.Windows.Forms.TextBox tab2DateLastValidatedTextBox;
        private System.Windows.Forms.TextBox tab2DateOfBirthTextBox;
        private System.Windows.Forms.TextBox tab2DvaTextBox;
        private System.Windows.Forms.TextBox tab2FirstNameTextBox;
        private System.Windows.Forms.CheckBox tab2FormatXmlcheckBox;
        private System.Windows.Forms.TextBox tab2IhiRecordStatusTextBox;
        private System.Windows.Forms.TextBox tab2IhiStatusTextBox;
        private System.Windows.Forms.TextBox tab2IhiTextBox;
        private System.Windows.Forms.TextBox tab2IrnTextBox;
        private System.Windows.Forms.TextBox tab2MedicareTextBox;
        private System.Windows.Forms.Label tab2PcehrAdvertisedLabel;
        private System.Windows.Forms.TextBox tab2SexTextbox;
        private System.Windows.Forms.Label tab2StatusLabel;
        private System.Windows.Forms.Panel tab2StatusPanel;
        private System.Windows.Forms.Panel tab2ValidResultsPanel;
        private System.Windows.Forms.TextBox tab3DateOfBirthReadOnlyTextBox4;
        private System.Windows.Forms.TextBox tab3HospitalCodeReadOnlyTextBox;
        private System.Windows.Forms.TextBox tab3HospitalCodeSystemReadOnlyTextBox;
        private System.Windows.Forms.TextBox tab3MrnReadOnlyTextBox;
        private System.Windows.Forms.ComboBox tab3PatientComboBox;
        private System.Windows.Forms.TextBox tbABN;
        private System.Windows.Forms.TextBox tbACN;
        private System.Windows.Forms.TextBox tbAHPRA;
        private System.Windows.Forms.TextBox tbFamilyName;
        private System.Windows.Forms.TextBox tbGivenName;
        private System.Windows.Forms.TextBox tbHPII;
        private System.Windows.Forms.TextBox tbHPIO;
        private System.Windows.Forms.TextBox tbLocationName;
        private System.Windows.Forms.TextBox tbOrganisationName;
        private System.Windows.Forms.TextBox tbPostcode;
        private System.Windows.Forms.TextBox tbSuburb;
        private System.Windows.Forms.TreeView tvResult;
        private System.Windows.Forms.DataGridViewTextBoxColumn userCreatedDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn userModifiedDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn userNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Button ChangeHistoryListDocumentsButton;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.ComboBox ChangeHistoryDocumentComboBox;
        private System.Windows.Forms.Button ChangeHistoryGetButton;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.TextBox ChangeHistoryHospitalCodeSystemTextBox;
        private System.Windows.Forms.TextBox ChangeHistoryHospitalCodeTextBox;
        private System.Windows.Forms.TextBox ChangeHistoryMrnTextBox;
        private System.Windows.Forms.TextBox ChangeHistoryDocumentUniqueIdTextBox;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.TextBox ChangeHistoryStatusTextBox;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Button DownloadDocListDocumentsButton;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.ComboBox DownloadDocDocumentComboBox;
        private System.Windows.Forms.Button DownloadDocButton;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.TextBox DownloadDocHospitalCodeSystemTextBox;
        private System.Windows.Forms.TextBox DownloadDocHospitalCodeTextBox;
        private System.Windows.Forms.TextBox DownloadDocMrnTextBox;
        private System.Windows.Forms.TextBox DownloadDocDocumentUniqueIdTextBox;
        private System.Windows.Forms.TextBox DownloadDocRepositoryUniqueIdTextBox;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.TextBox DownloadDocStatusTextBox;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.CheckBox DocListActiveOnlyCheckBox;
        private System.Windows.Forms.Button DocListGetButton;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox DocListHospitalCodeSystemTextBox;
        private System.Windows.Forms.TextBox DocListHospitalCodeTextBox;
        private System.Windows.Forms.TextBox DocListMrnTextBox;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox DocListStatusTextBox;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.RadioButton GainAccessWithoutCodeRadioButton;
        private System.Windows.Forms.RadioButton GainAccessWithCodeRadioButton;
        private System.Windows.Forms.RadioButton GainAccessEmergencyRadioButton;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox GainAccessCodeTextBox;
        private System.Windows.Forms.Button GainAccessButton;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox GainAccessHospitalCodeSystemTextBox;
        private System.Windows.Forms.TextBox GainAccessHospitalCodeTextBox;
        private System.Windows.Forms.TextBox GainAccessMrnTextBox;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox GainAccessStatusTextBox;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.ComboBox RemoveEpisodeComboBox;
        private System.Windows.Forms.ComboBox RemoveDocumentComboBox;
        private System.Windows.Forms.Button RemoveDocumentButton;
        private System.Windows.Forms.TextBox RemoveReturnStatusTextBox;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox RemoveHospitalCodeSystemTextBox;
        private System.Windows.Forms.TextBox RemoveHospitalCodeTextBox;
        private System.Windows.Forms.TextBox RemoveMrnTextBox;
        private System.Windows.Forms.TextBox RemoveAdmissionDateTextBox;
        private System.Windows.Forms.TextBox RemoveDocumentSetIdTextBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn pcehrMessageQueueIdDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn sourceSystemSetIdDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn sourceSystemDocumentIdDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn queueOperationDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn queueStatusDataGridViewTextBoxColumn;
        private System.Windows.Forms.Button GetValidatedIhiButton;
    }
}
