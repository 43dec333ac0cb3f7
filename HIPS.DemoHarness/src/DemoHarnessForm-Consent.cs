using System;
using System.Text;
using System.Windows.Forms;
using HIPS.CommonBusinessLogic.Consent;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.ConsentSchemas;

namespace HIPS.DemoHarness
{
    public partial class DemoHarnessForm : Form
    {
        /// <summary>
        /// Lists the chosen patient's episodes and shows the patient's MRN for recording consent
        /// and for checking the patient's participation.
        /// </summary>
        private void ConsentPatientComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowEpisodes(ConsentEpisodeComboBox);
            ShowMrn(SelectedPatient, null, SinglePatientParticipationHospitalCodeSystemTextBox, SinglePatientParticipationHospitalCodeTextBox, SinglePatientParticipationMrnTextBox);
            RecentHospitalCodeSystemTextBox.Text = HospitalCodeSystem;
            RecentSinceDateTextBox.Text = RecentParticipationDatePicker.Value.ToString();
        }

        /// <summary>
        /// Shows the chosen episode's MRN and admission date, and whether consent to upload its
        /// documents is withdrawn.
        /// </summary>
        private void ConsentEpisodeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var episode = SelectedEpisode;
            var mrn = ShowMrn(episode == null ? null : SelectedPatient, episode, ConsentHospitalCodeSystemTextBox, ConsentHospitalCodeTextBox, ConsentMrnTextBox);
            ConsentAdmissionDateTextBox.Text = episode == null ? string.Empty : episode.AdmissionDate.ToString();
            ConsentConsentTextBox.Text = string.Empty;
            if (mrn != null)
            {
                ShowConsent(mrn, episode.AdmissionDate);
            }
        }

        private void WithdrawConsentRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            RecordConsentButton.Enabled = WithdrawConsentRadioButton.Checked || ReinstateConsentRadioButton.Checked;
        }

        private void GrantConsentRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            RecordConsentButton.Enabled = WithdrawConsentRadioButton.Checked || ReinstateConsentRadioButton.Checked;
        }

        private void DisclosePcehrRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            RecordPcehrDisclosureButton.Enabled = DisclosePcehrRadioButton.Checked || UndoDisclosureRadioButton.Checked;
        }

        private void UndoDisclosureRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            RecordPcehrDisclosureButton.Enabled = DisclosePcehrRadioButton.Checked || UndoDisclosureRadioButton.Checked;
        }

        /// <summary>
        /// Records that the patient withdraws, or reinstates, consent to upload the chosen
        /// episode's documents to the PCEHR.
        /// </summary>
        private void RecordConsentButton_Click(object sender, EventArgs e)
        {
            var episode = SelectedEpisode;
            if (episode == null)
            {
                return;
            }

            try
            {
                var mrn = GetMrn(SelectedPatient, episode);
                var response = new RecordUploadConsent().RecordConsent(WithdrawConsentRadioButton.Checked, mrn, episode.AdmissionDate, GetUser(), AuditInformation());
                ConsentErrorIndicatorTextBox.Text = Describe(response);
                ShowConsent(mrn, episode.AdmissionDate);
                ShowServiceMessages(ConsentServiceMessagesTextBox, null);
            }
            catch (Exception ex)
            {
                ConsentErrorIndicatorTextBox.Text = Describe(ex);
                ShowServiceMessages(ConsentServiceMessagesTextBox, ex);
            }
        }

        /// <summary>
        /// Records that the patient has disclosed the existence of a PCEHR to the organisation, or
        /// undoes that.
        /// </summary>
        private void RecordPcehrDisclosureButton_Click_1(object sender, EventArgs e)
        {
            var patient = SelectedPatient;
            if (patient == null)
            {
                return;
            }

            try
            {
                var response = new RecordPcehrDisclosure().RecordDisclosure(DisclosePcehrRadioButton.Checked, GetMrn(patient), GetUser(), AuditInformation());
                ConsentErrorIndicatorTextBox.Text = Describe(response);
                ShowServiceMessages(ConsentServiceMessagesTextBox, null);
            }
            catch (Exception ex)
            {
                ConsentErrorIndicatorTextBox.Text = Describe(ex);
                ShowServiceMessages(ConsentServiceMessagesTextBox, ex);
            }
        }

        /// <summary>
        /// Checks the PCEHR participation of the patient of the MRN shown.
        /// </summary>
        private void SinglePatientParticipationButton_Click(object sender, EventArgs e)
        {
            var mrn = new Mrn(SinglePatientParticipationMrnTextBox.Text, SinglePatientParticipationHospitalCodeTextBox.Text, SinglePatientParticipationHospitalCodeSystemTextBox.Text);
            try
            {
                var response = new CheckPatientParticipation().GetPatientParticipationStatus(mrn, GetUser());
                SinglePatientParticipationErrorIndicatorTextBox.Text = Describe(response.Response);
                PatientParticipationGridView.DataSource = response.PatientParticipationList;
                ShowServiceMessages(ConsentServiceMessagesTextBox, null);
            }
            catch (Exception ex)
            {
                SinglePatientParticipationErrorIndicatorTextBox.Text = Describe(ex);
                ShowServiceMessages(ConsentServiceMessagesTextBox, ex);
            }
        }

        /// <summary>
        /// Lists the PCEHR participation of every patient whose participation has changed since
        /// the date chosen, at the hospitals of the code system shown.
        /// </summary>
        private void ListRecentParticipationButton_Click(object sender, EventArgs e)
        {
            RecentHospitalCodeSystemTextBox.Text = HospitalCodeSystem;
            try
            {
                var response = new CheckPatientParticipation().GetRecentPatientParticipationStatus(RecentParticipationDatePicker.Value, RecentHospitalCodeSystemTextBox.Text, GetUser());
                RecentParticipationErrorIndicatorTextBox.Text = Describe(response.Response);
                PatientParticipationGridView.DataSource = response.PatientParticipationList;
                ShowServiceMessages(ConsentServiceMessagesTextBox, null);
            }
            catch (Exception ex)
            {
                RecentParticipationErrorIndicatorTextBox.Text = Describe(ex);
                ShowServiceMessages(ConsentServiceMessagesTextBox, ex);
            }
        }

        private void RecentParticipationDatePicker_ValueChanged(object sender, EventArgs e)
        {
            RecentSinceDateTextBox.Text = RecentParticipationDatePicker.Value.ToString();
            RecentHospitalCodeSystemTextBox.Text = HospitalCodeSystem;
        }

        /// <summary>
        /// Shows whether consent to upload the documents of the episode admitted at that time is
        /// withdrawn, or why that is not known.
        /// </summary>
        private void ShowConsent(Mrn mrn, DateTime admissionDate)
        {
            try
            {
                var response = new CheckUploadConsent().CheckConsent(mrn, admissionDate, GetUser());
                ConsentConsentTextBox.Text = response.ConsentStatus == EpisodeConsentStatus.Unknown
                    ? Describe(response.Response)
                    : (response.ConsentStatus == EpisodeConsentStatus.Withdrawn).ToString();
            }
            catch (Exception ex)
            {
                ConsentConsentTextBox.Text = Describe(ex);
            }
        }

        /// <summary>
        /// The audit information recorded with a consent or disclosure: who recorded it, and when,
        /// through the harness.
        /// </summary>
        private byte[] AuditInformation()
        {
            return Encoding.UTF8.GetBytes(string.Format("Recorded by {0} with the HIPS demo harness at {1:s}", NameTextBox.Text, DateTime.Now));
        }
    }
}
