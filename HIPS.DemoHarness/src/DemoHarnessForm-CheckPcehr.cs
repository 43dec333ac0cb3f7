using System;
using System.Windows.Forms;

namespace HIPS.DemoHarness
{
    public partial class DemoHarnessForm : Form
    {
        /// <summary>
        /// Shows the chosen patient's MRN, hospital and date of birth, with which the IHI and the
        /// PCEHR are looked up.
        /// </summary>
        private void tab3PatientComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var patient = SelectedPatient;
            ShowMrn(patient, null, tab3HospitalCodeSystemReadOnlyTextBox, tab3HospitalCodeReadOnlyTextBox, tab3MrnReadOnlyTextBox);
            tab3DateOfBirthReadOnlyTextBox4.Text = patient == null ? string.Empty : patient.DateOfBirth.ToShortDateString();
        }

        /// <summary>
        /// Gets the patient's validated IHI from the app server's IHI service (which validates it
        /// with the HI Service when it is due) and shows it with the demographics it was validated
        /// with.
        /// </summary>
        private void GetValidatedIhiButton_Click(object sender, EventArgs e)
        {
            var patient = SelectedPatient;
            if (patient == null)
            {
                return;
            }

            IhiTextBox.Text = IhiStatusTextBox.Text = IhiRecordStatusTextBox.Text = LastValidatedDateTimeTextBox.Text = string.Empty;
            GivenNamesTextBox.Text = FamilyNameTextBox.Text = SexTextBox.Text = string.Empty;
            Cursor = Cursors.WaitCursor;
            var client = GetIhiClient();
            try
            {
                var response = client.GetValidatedIhi(GetMrn(patient), patient.DateOfBirth, GetUser());
                IhiLookupReturnStatusTextBox.Text = Describe(response.HipsResponse);
                var ihi = response.ValidatedIhi;
                if (ihi != null)
                {
                    IhiTextBox.Text = ihi.Ihi;
                    IhiStatusTextBox.Text = ihi.IhiStatus.ToString();
                    IhiRecordStatusTextBox.Text = ihi.IhiRecordStatus.ToString();
                    LastValidatedDateTimeTextBox.Text = ihi.IhiLastValidated.ToString();
                    GivenNamesTextBox.Text = ihi.GivenName;
                    FamilyNameTextBox.Text = ihi.FamilyName;
                    SexTextBox.Text = ihi.Sex.ToString();
                }
                ShowServiceMessages(CheckForPcehrServiceMessagesTextBox, null);
            }
            catch (Exception ex)
            {
                IhiLookupReturnStatusTextBox.Text = Describe(ex);
                ShowServiceMessages(CheckForPcehrServiceMessagesTextBox, ex);
            }
            finally
            {
                CloseClient(client);
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Asks the app server's PCEHR service whether the patient has an advertised PCEHR, and
        /// whether access to it needs an access code.
        /// </summary>
        private void CheckPcehrStatusButton_Click(object sender, EventArgs e)
        {
            var patient = SelectedPatient;
            if (patient == null)
            {
                return;
            }

            AdvertisedStatusTextBox.Text = AccessStatusTextBox.Text = string.Empty;
            Cursor = Cursors.WaitCursor;
            var client = GetPcehrClient();
            try
            {
                var response = client.IsPcehrAdvertised(GetMrn(patient), patient.DateOfBirth, GetUser());
                PcehrExistsReturnStatusTextBox.Text = Describe(response.HipsResponse);
                AdvertisedStatusTextBox.Text = response.PcehrExists.HasValue
                    ? (response.PcehrExists.Value ? "PCEHR advertised" : "No PCEHR advertised")
                    : "Unknown";
                AccessStatusTextBox.Text = response.AccessCodeRequired.ToString();
                ShowServiceMessages(CheckForPcehrServiceMessagesTextBox, null);
            }
            catch (Exception ex)
            {
                PcehrExistsReturnStatusTextBox.Text = Describe(ex);
                ShowServiceMessages(CheckForPcehrServiceMessagesTextBox, ex);
            }
            finally
            {
                CloseClient(client);
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows the full text of a failed call in a tab's service messages box, or hides the box
        /// when the call succeeded.
        /// </summary>
        private static void ShowServiceMessages(TextBox box, Exception exception)
        {
            box.Text = exception == null ? string.Empty : exception.ToString();
            box.Visible = exception != null;
        }
    }
}
