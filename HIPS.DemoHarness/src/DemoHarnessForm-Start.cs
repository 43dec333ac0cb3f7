using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Windows.Forms;
using HIPS.Client.Proxy;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.P2P.Client.Proxy;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using hipstest.WebServices;
using P2PUser = HIPS.P2P.Service.Contract.Common.DTO.UserIdentity;
using ServiceUser = HIPS.ServiceContracts.Common.DTO.UserIdentity;

namespace HIPS.DemoHarness
{
    /// <summary>
    /// The demo harness window: one tab for each job of the back end, run as the user and against
    /// the environment chosen on the Authentication tab.
    /// </summary>
    public partial class DemoHarnessForm : Form
    {
        /// <summary>
        /// The code system of the hospital codes that patients are identified by: the facility
        /// codes of the patient administration system.
        /// </summary>
        private const string HospitalCodeSystem = "pasFacCd";

        /// <summary>
        /// The certificate policy of a NASH certificate of a healthcare provider organisation.
        /// </summary>
        private const string NASH_PROVIDER_ORGANISATION = HIPS.P2P.Common.Constants.CertificatePolicyOid.NASH_PROVIDER_ORGANISATION;

        private List<PatientMaster> patients;

        private bool GainAccessTabLoaded;
        private bool DocListTabLoaded;
        private bool ChangeHistoryTabLoaded;
        private bool DownloadDocTabLoaded;
        private bool PcehrViewTabLoaded;
        private bool CreateDocTabLoaded;
        private bool ProviderSearchTabLoaded;

        /// <summary>
        /// Makes the window.
        /// </summary>
        public DemoHarnessForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the patients of the PCEHR data store, read once and again after the cache is
        /// cleared.
        /// </summary>
        private List<PatientMaster> Patients
        {
            get
            {
                if (patients == null)
                {
                    patients = GetPatients();
                }
                return patients;
            }
        }

        /// <summary>
        /// Gets or sets the result of the last provider search.
        /// </summary>
        private HIPS.P2P.Service.Contract.Common.DTO.SearchResult CurrentSearchResult { get; set; }

        /// <summary>
        /// Gets the patient chosen on the tab shown, or null.
        /// </summary>
        private PatientMaster SelectedPatient
        {
            get
            {
                var tab = HipsTestHarnessTabControl.SelectedTab;
                ComboBox comboBox =
                    tab == CheckPcehrPage ? tab3PatientComboBox :
                    tab == RecordConsentPage ? ConsentPatientComboBox :
                    tab == CreateDocPage ? CreateDocPatientComboBox :
                    tab == UploadSupersedePage ? UploadPatientComboBox :
                    tab == RemoveDocumentPage ? RemovePatientComboBox :
                    tab == GainAccessPage ? GainAccessPatientComboBox :
                    tab == DocListPage ? DocListPatientComboBox :
                    tab == DownloadDocumentPage ? DownloadDocPatientComboBox :
                    tab == ChangeHistoryPage ? ChangeHistoryPatientComboBox :
                    tab == PcehrViewPage ? PcehrViewPatientComboBox : null;
                return comboBox == null ? null : comboBox.SelectedItem as PatientMaster;
            }
        }

        /// <summary>
        /// Gets the episode chosen on the tab shown, or null.
        /// </summary>
        private Episode SelectedEpisode
        {
            get
            {
                var tab = HipsTestHarnessTabControl.SelectedTab;
                ComboBox comboBox =
                    tab == RecordConsentPage ? ConsentEpisodeComboBox :
                    tab == UploadSupersedePage ? UploadEpisodeComboBox :
                    tab == RemoveDocumentPage ? RemoveEpisodeComboBox : null;
                return comboBox == null ? null : comboBox.SelectedItem as Episode;
            }
        }

        /// <summary>
        /// Offers the environments of the configuration, acts as an interactive user, and lists
        /// the hospitals the user may act for and the senders, receivers and document types of
        /// the Send Doc tab. What cannot be listed is told in one message.
        /// </summary>
        private void TestHarnessForm_Load(object sender, EventArgs e)
        {
            var problems = new List<string>();
            InteractiveUserButton.Checked = true;
            environmentComboBox.DataSource = ConfigurationManager.AppSettings["Environments"]
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(environment => environment.Trim()).ToList();

            try
            {
                using (var client = GetReferenceClient())
                {
                    cmbAccessingHpio.DataSource = client.ListHospitals();
                    cmbAccessingHpio.DisplayMember = "HpioName";
                }
            }
            catch (Exception ex)
            {
                problems.Add("Hospitals (app server reference service): " + ex.Message);
            }

            try
            {
                hospitalCodeTableAdapter.Fill(pcehrDataStoreDataSet.HospitalCode);
                // Bound to the table through the data set itself: Mono's binding source does not
                // find the table member through a binding source over the data set.
                hospitalCodeBindingSource1.DataSource = pcehrDataStoreDataSet;
                hospitalCodeBindingSource1.DataMember = "HospitalCode";
            }
            catch (Exception ex)
            {
                problems.Add("Sending organisations (PCEHR data store): " + ex.Message);
            }

            try
            {
                documentTypeTableAdapter.Fill(p2P_P2PDataStoreDevDataSet.DocumentType);
                providerOrganisationTableAdapter.Fill(p2P_P2PDataStoreDevDataSet.ProviderOrganisation);
                providerIndividualTableAdapter.Fill(p2P_P2PDataStoreDevDataSet.ProviderIndividual);
                SendDocReceiverIndividualComboBox.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                problems.Add("Document types, receivers and sending individuals (P2P data store): " + ex.Message);
            }

            if (problems.Count > 0)
            {
                MessageBox.Show(this, "Not available in the selected environment:\r\n\r\n" + string.Join("\r\n", problems), Text);
            }
        }

        private void InteractiveUserButton_CheckedChanged(object sender, EventArgs e)
        {
            ShowUserFields();
        }

        private void HealthProviderIndividualButton_CheckedChanged(object sender, EventArgs e)
        {
            ShowUserFields();
        }

        private void AuthorisedEmployeeButton_CheckedChanged(object sender, EventArgs e)
        {
            ShowUserFields();
        }

        /// <summary>
        /// Enables the fields the chosen role is identified by: the login and domain of an
        /// interactive user, the HPI-I of a provider, the login (as the employee's user id) of an
        /// authorised employee.
        /// </summary>
        private void ShowUserFields()
        {
            LoginTextBox.Enabled = !HealthProviderIndividualButton.Checked;
            DomainTextBox.Enabled = InteractiveUserButton.Checked;
            HpiITextBox.Enabled = HealthProviderIndividualButton.Checked;
        }

        /// <summary>
        /// Gets the user of the Authentication tab for the HIPS services and data access.
        /// </summary>
        private UserDetails GetUser()
        {
            var user = new UserDetails { Name = NameTextBox.Text };
            if (HealthProviderIndividualButton.Checked)
            {
                user.Role = UserRole.Provider;
                user.HpiI = HpiITextBox.Text;
            }
            else if (AuthorisedEmployeeButton.Checked)
            {
                user.Role = UserRole.AuthorisedEmployee;
                user.AuthorisedEmployeeUserId = LoginTextBox.Text;
            }
            else
            {
                user.Role = UserRole.Local;
                user.Login = LoginTextBox.Text;
                user.Domain = DomainTextBox.Text;
            }
            return user;
        }

        /// <summary>
        /// Gets the user of the Authentication tab for the P2P services, acting for the chosen
        /// hospital's organisation.
        /// </summary>
        private P2PUser.UserBase GetP2PUser()
        {
            string givenNames, familyName;
            SplitName(out givenNames, out familyName);
            P2PUser.UserBase user;
            if (HealthProviderIndividualButton.Checked)
            {
                user = new P2PUser.ProviderUser { HpiI = HpiITextBox.Text, GivenNames = givenNames, FamilyName = familyName };
            }
            else if (AuthorisedEmployeeButton.Checked)
            {
                user = new P2PUser.ResponsibleUser();
            }
            else
            {
                user = new P2PUser.LocalUser { Login = LoginTextBox.Text, Domain = DomainTextBox.Text, GivenNames = givenNames, FamilyName = familyName };
            }
            user.AccessingHpio = GetAccessingHpio();
            return user;
        }

        /// <summary>
        /// Gets the user of the Authentication tab for the version 2 contracts of the HIPS
        /// services, acting for the chosen hospital's organisation.
        /// </summary>
        private ServiceUser.UserBase GetServiceUser()
        {
            string givenNames, familyName;
            SplitName(out givenNames, out familyName);
            ServiceUser.UserBase user;
            if (HealthProviderIndividualButton.Checked)
            {
                user = new ServiceUser.ProviderUser { HpiI = HpiITextBox.Text, GivenNames = givenNames, FamilyName = familyName };
            }
            else if (AuthorisedEmployeeButton.Checked)
            {
                user = new ServiceUser.ResponsibleUser { Identifier = LoginTextBox.Text, Name = NameTextBox.Text };
            }
            else
            {
                user = new ServiceUser.LocalUser { Login = LoginTextBox.Text, Domain = DomainTextBox.Text, GivenNames = givenNames, FamilyName = familyName };
            }
            user.AccessingHpio = GetAccessingHpio();
            return user;
        }

        /// <summary>
        /// The user's name as given names (all words but the last) and family name (the last).
        /// </summary>
        private void SplitName(out string givenNames, out string familyName)
        {
            var words = NameTextBox.Text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            familyName = words.LastOrDefault();
            givenNames = words.Length > 1 ? string.Join(" ", words.Take(words.Length - 1)) : null;
        }

        /// <summary>
        /// The HPI-O of the hospital chosen on the Authentication tab, or null.
        /// </summary>
        private string GetAccessingHpio()
        {
            var hospital = cmbAccessingHpio.SelectedItem as Hospital;
            return hospital == null ? null : hospital.HpiO;
        }

        /// <summary>
        /// Calls the client's endpoint on the host of the chosen environment.
        /// </summary>
        private void SetEnvironment(ServiceEndpoint endpoint)
        {
            if (!string.IsNullOrEmpty(environmentComboBox.Text))
            {
                endpoint.Address = new EndpointAddress(new UriBuilder(endpoint.Address.Uri) { Host = environmentComboBox.Text }.Uri);
            }
        }

        private DatabaseLoaderServiceClient GetDatabaseLoaderServiceClient()
        {
            var client = new DatabaseLoaderServiceClient("DatabaseLoaderEndPoint");
            SetEnvironment(client.Endpoint);
            return client;
        }

        private IHIProxy GetIhiClient()
        {
            var client = new IHIProxy("IhiEndPoint");
            SetEnvironment(client.Endpoint);
            return client;
        }

        private ReferenceProxy GetReferenceClient()
        {
            var client = new ReferenceProxy("HipsReferenceEndPoint");
            SetEnvironment(client.Endpoint);
            return client;
        }

        private PCEHRProxy GetPcehrClient()
        {
            var client = new PCEHRProxy("PcehrEndPoint");
            SetEnvironment(client.Endpoint);
            return client;
        }

        private PcehrV2Proxy GetPcehrV2Client()
        {
            var client = new PcehrV2Proxy("PcehrV2EndPoint");
            SetEnvironment(client.Endpoint);
            return client;
        }

        private CdaProxy GetCdaClient()
        {
            var client = new CdaProxy("CdaEndPoint");
            SetEnvironment(client.Endpoint);
            return client;
        }

        private ProviderIndividualDirectoryProxy GetProviderIndividualDirectoryClient()
        {
            var client = new ProviderIndividualDirectoryProxy("ProviderIndividualDirectoryEndPoint");
            SetEnvironment(client.Endpoint);
            return client;
        }

        private ReferenceDataProxy GetReferenceDataClient()
        {
            var client = new ReferenceDataProxy("ReferenceDataEndPoint");
            SetEnvironment(client.Endpoint);
            return client;
        }

        private MessageDeliveryProxy GetMessageDeliveryClient()
        {
            var client = new MessageDeliveryProxy("MessageDeliveryEndPoint");
            SetEnvironment(client.Endpoint);
            return client;
        }

        /// <summary>
        /// Gets the patient's MRN at the hospital of the episode, or with no episode at the first
        /// hospital where the patient is active, with the hospital's code; null when the patient
        /// is active at no hospital.
        /// </summary>
        private Mrn GetMrn(PatientMaster patient, Episode episode = null)
        {
            var hospitalPatients = new HospitalPatientDl(GetUser()).GetAllActive(patient.PatientMasterId.Value);
            var hospitalPatient = episode == null
                ? hospitalPatients.FirstOrDefault()
                : hospitalPatients.FirstOrDefault(a => a.PatientId == episode.PatientId);
            if (hospitalPatient == null)
            {
                return null;
            }
            var hospitalCode = new HospitalCodeDl().GetAll(hospitalPatient.HospitalId).FirstOrDefault(a => a.CodeSystemCode == HospitalCodeSystem);
            return new Mrn(hospitalPatient.Mrn, hospitalCode == null ? null : hospitalCode.Code, HospitalCodeSystem);
        }

        /// <summary>
        /// Shows the patient's MRN at the hospital of the episode (see <see cref="GetMrn"/>) in
        /// the boxes of a tab, and gives it.
        /// </summary>
        private Mrn ShowMrn(PatientMaster patient, Episode episode, TextBox hospitalCodeSystem, TextBox hospitalCode, TextBox mrnTextBox)
        {
            var mrn = patient == null ? null : GetMrn(patient, episode);
            hospitalCodeSystem.Text = mrn == null ? string.Empty : mrn.HospitalCodeSystem;
            hospitalCode.Text = mrn == null ? string.Empty : mrn.HospitalCode;
            mrnTextBox.Text = mrn == null ? string.Empty : mrn.Value;
            return mrn;
        }

        /// <summary>
        /// Lists the episodes of the chosen patient in a combo box, showing their admission dates.
        /// </summary>
        private void ShowEpisodes(ComboBox comboBox)
        {
            comboBox.DataSource = SelectedPatient == null ? new List<Episode>() : GetEpisodes();
            comboBox.DisplayMember = "AdmissionDate";
        }

        /// <summary>
        /// The text a box shows for the outcome of a HIPS service call.
        /// </summary>
        private static string Describe(HipsResponse response)
        {
            return response == null ? string.Empty : response.ToString();
        }

        /// <summary>
        /// The text a box shows for a failed call: the message of each fault and exception.
        /// </summary>
        private static string Describe(Exception exception)
        {
            var messages = new List<string>();
            for (var ex = exception; ex != null; ex = ex.InnerException)
            {
                messages.Add(ex.GetType().Name + ": " + ex.Message);
            }
            return string.Join(" <- ", messages);
        }

        /// <summary>
        /// Closes a client, or aborts it when its channel has faulted.
        /// </summary>
        private static void CloseClient(ICommunicationObject client)
        {
            if (client.State == CommunicationState.Faulted)
            {
                client.Abort();
            }
            else
            {
                client.Close();
            }
        }
    }
}
