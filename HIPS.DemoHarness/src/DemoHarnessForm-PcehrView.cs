using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using HIPS.PcehrSchemas.Views.eHealth;

namespace HIPS.DemoHarness
{
    public partial class DemoHarnessForm : Form
    {
        /// <summary>
        /// Gets the chosen patient's health record overview view from the PCEHR through the app
        /// server's PCEHR service, saves the view's document with its attachments in a folder of
        /// its own under the temporary folder, and shows it; the outcome is shown instead when
        /// there is no document.
        /// </summary>
        private void PcehrViewPatientComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var patient = SelectedPatient;
            if (patient == null)
            {
                return;
            }

            PcehrViewLoadingpictureBox.Visible = true;
            PcehrViewLoadingpictureBox.BringToFront();
            Cursor = Cursors.WaitCursor;
            var client = GetPcehrClient();
            try
            {
                var mrn = GetMrn(patient);
                if (mrn == null)
                {
                    ShowPcehrViewText("The patient is active at no hospital.");
                    return;
                }
                var response = client.GetView(mrn, GetUser(), new HealthRecordOverviewViewRequest());
                if (response.Document == null)
                {
                    ShowPcehrViewText(Describe(response.HipsResponse));
                }
                else
                {
                    var id = "PCEHR view " + patient.PatientMasterId + " " + DateTime.Now.ToString("yyyyMMdd-HHmmss");
                    PcehrViewWebBrowser.Navigate(SaveDocument(id, response.FileName, response.Document, response.Attachments));
                }
            }
            catch (Exception ex)
            {
                ShowPcehrViewText(Describe(ex));
            }
            finally
            {
                CloseClient(client);
                Cursor = Cursors.Default;
            }
        }

        private void PcehrViewWebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            PcehrViewLoadingpictureBox.Visible = false;
        }

        /// <summary>
        /// Shows a text in place of the view.
        /// </summary>
        private void ShowPcehrViewText(string text)
        {
            PcehrViewWebBrowser.DocumentText = "<html><body><pre>" + WebUtility.HtmlEncode(text) + "</pre></body></html>";
            PcehrViewLoadingpictureBox.Visible = false;
        }
    }
}
