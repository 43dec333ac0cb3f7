using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HIPS.DemoHarness.Helpers;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.ServiceContracts.Pcehr.Message;

namespace HIPS.DemoHarness
{
    public partial class DemoHarnessForm : Form
    {
        /// <summary>
        /// The date and time formats of HL7 date/time fields, longest first.
        /// </summary>
        private static readonly string[] Hl7DateTimeFormats = { "yyyyMMddHHmmss", "yyyyMMddHHmm", "yyyyMMdd" };

        /// <summary>
        /// Sends the HL7 message (pasted, or else chosen from the list of messages sent before) to
        /// the app server's HL7 database loader, shows the acknowledgement, and then what the
        /// PCEHR data store holds for the message's patient.
        /// </summary>
        private void notifyPasButton_Click(object sender, EventArgs e)
        {
            SendPasMessages(new List<string> { Hl7Message() });
        }

        /// <summary>
        /// Sends the HL7 message that many times, each copy as another visit admitted a day
        /// earlier than the one before (visit number and message control id suffixed "-1", "-2",
        /// ..., admission date/time moved back), so that the patient gets backdated duplicate
        /// episodes.
        /// </summary>
        private void addEpisodeButton_Click(object sender, EventArgs e)
        {
            var message = Hl7Message();
            var copies = new List<string>();
            for (int i = 1; i <= (int)NumberOfEpisodes.Value; i++)
            {
                var segments = Segments(message);
                for (int s = 0; s < segments.Count; s++)
                {
                    if (segments[s].StartsWith("MSH"))
                    {
                        segments[s] = SetField(segments[s], 9, Field(segments[s], 9) + "-" + i);
                    }
                    else if (segments[s].StartsWith("PV1"))
                    {
                        var visitNumber = Field(segments[s], 19).Split('^');
                        visitNumber[0] = visitNumber[0] + "-" + i;
                        segments[s] = SetField(segments[s], 19, string.Join("^", visitNumber));
                        segments[s] = SetField(segments[s], 44, Backdate(Field(segments[s], 44), i));
                    }
                }
                copies.Add(string.Join("\r", segments));
            }
            SendPasMessages(copies);
        }

        private void pathReportSelectButton_Click(object sender, EventArgs e)
        {
            ChooseFile(pathReportTextBox, "Select PDF", "PDF documents (*.pdf)|*.pdf|All files (*.*)|*.*");
        }

        /// <summary>
        /// Sends the HL7 message (an ORU pathology result) with the report PDF chosen to the app
        /// server's PCEHR service, which queues the upload (or removal) of the pathology report.
        /// </summary>
        private void notifyPathButton_Click(object sender, EventArgs e)
        {
            var message = Hl7Message();
            outputBox.Clear();
            var client = GetPcehrV2Client();
            try
            {
                var response = client.UploadOrRemovePathology(new UploadOrRemovePathologyRequest { User = GetServiceUser(), HL7Message = message, Report = File.ReadAllBytes(pathReportTextBox.Text) });
                outputBox.Text = response.Status + "\r\n" + string.Join("\r\n", response.Messages.Select(m => m.Level + ": " + m.Description));
                RememberHl7Message(message);
            }
            catch (Exception ex)
            {
                outputBox.Text = Describe(ex);
            }
            finally
            {
                CloseClient(client);
            }
        }

        /// <summary>
        /// Ctrl+A selects the whole message.
        /// </summary>
        private void inputBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\x1')
            {
                inputBox.SelectAll();
                e.Handled = true;
            }
        }

        private void tab2AuditDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            AnyAuditDataGridViewClick(sender, e);
        }

        /// <summary>
        /// The message to send: the one pasted, else the one chosen from the list.
        /// </summary>
        private string Hl7Message()
        {
            return string.IsNullOrWhiteSpace(inputBox.Text) ? hl7ComboBox.Text : inputBox.Text;
        }

        /// <summary>
        /// Keeps a message sent in the list, to be chosen again.
        /// </summary>
        private void RememberHl7Message(string message)
        {
            if (!hl7ComboBox.Items.Contains(message))
            {
                hl7ComboBox.Items.Insert(0, message);
            }
        }

        /// <summary>
        /// Sends each message to the HL7 database loader and shows each acknowledgement; then
        /// shows the data store's record of the last message's patient.
        /// </summary>
        private void SendPasMessages(List<string> messages)
        {
            outputBox.Clear();
            tab2StatusLabel.Text = "Wating for PAS message to be processed";
            ShowPanel(StatusPanelType.Status);
            Cursor = Cursors.WaitCursor;
            var client = GetDatabaseLoaderServiceClient();
            try
            {
                foreach (var message in messages)
                {
                    outputBox.AppendText(client.NotifyPasEvent(message.Replace("\r\n", "\r").Replace("\n", "\r")).Replace("\r", "\r\n") + "\r\n");
                }
                RememberHl7Message(Hl7Message());
                ShowLoadedPatient(messages.Last());
            }
            catch (Exception ex)
            {
                outputBox.AppendText(Describe(ex));
                tab2StatusLabel.Text = "The message was not processed.";
            }
            finally
            {
                CloseClient(client);
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows what the PCEHR data store holds for the patient of a message the loader has
        /// processed: the message log (by sending application, facility and message control id)
        /// names the hospital and the patient's MRN there; the patient's details and IHI are read
        /// at the hospital's organisation network, the PCEHR status at its organisation.
        /// </summary>
        private void ShowLoadedPatient(string message)
        {
            var header = Segments(message).FirstOrDefault(s => s.StartsWith("MSH")) ?? string.Empty;
            HL7MessageLog messageLog;
            new HL7MessageLogDl(GetUser()).Get(Field(header, 2).Split('^')[0], Field(header, 3).Split('^')[0], Field(header, 9), null, out messageLog);
            HospitalPatient hospitalPatient = null;
            if (messageLog.HospitalID.HasValue && !string.IsNullOrEmpty(messageLog.HospitalPatientIdentifier))
            {
                new HospitalPatientDl(GetUser()).Get(messageLog.HospitalID.Value, messageLog.HospitalPatientIdentifier, out hospitalPatient);
            }
            messageLog.PatientMasterId = hospitalPatient == null || hospitalPatient.PatientMasterId == 0 ? (int?)null : hospitalPatient.PatientMasterId;
            if (!messageLog.PatientMasterId.HasValue || !messageLog.HospitalID.HasValue)
            {
                tab2StatusLabel.Text = string.IsNullOrEmpty(messageLog.FailureReason)
                    ? "The data store holds no patient of this message."
                    : messageLog.FailureReason;
                return;
            }

            var hospital = new HospitalDl().Get(messageLog.HospitalID.Value);
            PatientMaster patient;
            new PatientMasterDl(GetUser()).Get(messageLog.PatientMasterId.Value, hospital.HealthProviderOrganisationNetworkId, out patient);
            HealthProviderOrganisationPatient organisationPatient;
            new HealthProviderOrganisationPatientDl(GetUser()).Get(hospital.HpiO, messageLog.PatientMasterId.Value, out organisationPatient);

            var name = patient.CurrentName;
            tab2FirstNameTextBox.Text = name == null ? string.Empty : (name.GivenNames + " " + name.FamilyName).Trim();
            tab2DateOfBirthTextBox.Text = patient.DateOfBirth.ToShortDateString();
            tab2SexTextbox.Text = ((SexEnumerator)patient.CurrentSexId).ToString();
            tab2MedicareTextBox.Text = patient.MedicareNumber;
            tab2IrnTextBox.Text = patient.MedicareIrn;
            tab2DvaTextBox.Text = patient.DvaNumber;
            tab2IhiTextBox.Text = patient.Ihi;
            tab2IhiStatusTextBox.Text = ((IhiStatus)patient.IhiStatusId).ToString();
            tab2IhiRecordStatusTextBox.Text = ((IhiRecordStatus)patient.IhiRecordStatusId).ToString();
            tab2DateLastValidatedTextBox.Text = patient.IhiLastValidated.HasValue ? patient.IhiLastValidated.Value.ToString() : string.Empty;
            tab2PcehrAdvertisedLabel.Text = organisationPatient == null || !organisationPatient.PcehrAdvertised.HasValue
                ? "PCEHR not yet checked"
                : organisationPatient.PcehrAdvertised.Value ? "PCEHR advertised" : "No PCEHR advertised";
            ShowPanel(StatusPanelType.Results);
        }

        /// <summary>
        /// Shows one of the two panels of the PCEHR Data Store Results.
        /// </summary>
        private void ShowPanel(StatusPanelType panel)
        {
            tab2ValidResultsPanel.Visible = panel == StatusPanelType.Results;
            tab2StatusPanel.Visible = panel == StatusPanelType.Status;
        }

        /// <summary>
        /// The segments of an HL7 message, whatever its line ends.
        /// </summary>
        private static List<string> Segments(string message)
        {
            return message.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>
        /// A field of a segment by its HL7 number; for MSH, whose first field is the separator
        /// itself, the number is one less (MSH-10 is field 9).
        /// </summary>
        private static string Field(string segment, int number)
        {
            var fields = segment.Split('|');
            return number < fields.Length ? fields[number] : string.Empty;
        }

        /// <summary>
        /// The segment with a field (numbered as in <see cref="Field"/>) set, empty fields added
        /// where the segment is shorter.
        /// </summary>
        private static string SetField(string segment, int number, string value)
        {
            var fields = segment.Split('|').ToList();
            while (fields.Count <= number)
            {
                fields.Add(string.Empty);
            }
            fields[number] = value;
            return string.Join("|", fields);
        }

        /// <summary>
        /// An HL7 date/time moved back by days, in its own format; an empty or unreadable one is
        /// left as it is.
        /// </summary>
        private static string Backdate(string hl7DateTime, int days)
        {
            foreach (var format in Hl7DateTimeFormats)
            {
                DateTime value;
                if (hl7DateTime.Length >= format.Length
                    && DateTime.TryParseExact(hl7DateTime.Substring(0, format.Length), format, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
                {
                    return value.AddDays(-days).ToString(format, CultureInfo.InvariantCulture) + hl7DateTime.Substring(format.Length);
                }
            }
            return hl7DateTime;
        }
    }
}
