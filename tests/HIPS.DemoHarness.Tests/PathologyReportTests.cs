/*
 * Drives the whole pathology path from the main form. An admission registers the patient under a
 * fresh MRN, Gain Access opens that patient's record, a baseline of listed reports is taken, and
 * only then is the result message sent with the PDF. The order matters: Gain Access and Doc List
 * find the patient by the MRN the admission created. Because the upload happens later on the
 * queue, the test polls the document list until a new report appears.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrSchemas;
using Xunit;

namespace HIPS.DemoHarness.Tests
{
    /// <summary>
    /// The Register tab's Send Pathology, on the running back end (start-backend.sh): the result message goes with the
    /// report PDF chosen, and the PCEHR queue uploads the report, which the Doc List tab then lists once the Gain Access
    /// tab has gained access to the PCEHR. Its patient, Ruth Haddad, is no other test's: the app server's tests run
    /// beside it and would update theirs at the same time.
    /// </summary>
    [Collection("Backend")]
    public class PathologyReportTests
    {
        [Fact]
        public void SendPathologyUploadsTheReportPdfChosen()
        {
            string id = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant(), pdf = Path.Combine(Path.GetTempPath(), id + ".pdf");
            // A minimal PDF body is written to a temporary file named after the run id, and the
            // Send Pathology handler is given only its path.
            File.WriteAllText(pdf, "%PDF-1.4\n1 0 obj<</Type/Catalog>>endobj\ntrailer<</Root 1 0 R>>\n%%EOF\n");
            // Admission three days back and the report two hours back keep both times in the past,
            // with the report after the admission.
            DateTime admitted = DateTime.Today.AddDays(-3).AddHours(10), reported = DateTime.Now.AddHours(-2);
            using (var form = Window.Form())
            {
                // The form reads the selected hospital's HPI-O as the accessing organisation, so
                // one is added and selected before any call.
                var hospitals = Window.Control<ComboBox>(form, "cmbAccessingHpio");
                hospitals.Items.Add(new Hospital { HpiO = "8003621111111111" });
                hospitals.SelectedIndex = 0;
                var input = Window.Control<TextBox>(form, "inputBox");
                // The PI identifier is fixed while the MRN and visit carry the run id, so every
                // run adds a new MRN for the same patient.
                input.Text = string.Format("MSH|^~\\&|PAS|LGH|HIPS|LGH|{0:yyyyMMddHHmmss}||ADT^A01^ADT_A01|C{1}|P|2.4\rEVN|A01|{0:yyyyMMddHHmmss}\r" +
                    "PID|1||SHADDR0955^^^LGH^PI~M{1}^^^LGH^PT~NX907812^^^AUSDVA^DVA||Haddad^Ruth^^^MS^^L||19620418|F\r" +
                    "PV1|1|I|WARD1^^^LGH||||DOC1^Jones^Mary||||||||||||V{1}|||||||||||||||||||||||||{0:yyyyMMddHHmmss}", admitted, id);
                Window.Call(form, "notifyPasButton_Click", null, EventArgs.Empty);
                Window.Control<TextBox>(form, "GainAccessHospitalCodeSystemTextBox").Text = "pasFacCd";
                Window.Control<TextBox>(form, "GainAccessHospitalCodeTextBox").Text = "LGH";
                Window.Control<TextBox>(form, "GainAccessMrnTextBox").Text = "M" + id;
                Window.Call(form, "GainAccessButton_Click", null, EventArgs.Empty);
                Window.Control<TextBox>(form, "DocListHospitalCodeSystemTextBox").Text = "pasFacCd";
                Window.Control<TextBox>(form, "DocListHospitalCodeTextBox").Text = "LGH";
                Window.Control<TextBox>(form, "DocListMrnTextBox").Text = "M" + id;
                // Each call refreshes the document list and returns the unique ids of the
                // documents with that class code.
                Func<List<string>> reports = () =>
                {
                    Window.Call(form, "DocListGetButton_Click", null, EventArgs.Empty);
                    return ((List<DocumentMetaDataItem>)Window.Control<DataGridView>(form, "DocumentListGridView").DataSource).Where(d => d.DocumentClassCode == "100.32001").Select(d => d.DocumentUniqueId).ToList();
                };
                // The baseline is taken before the result is sent, so reports already on the
                // record are not counted.
                var before = reports();

                // The result names the patient by the same MRN, now with type MR, and its OBX
                // holds a single free-text result.
                input.Text = string.Format("MSH|^~\\&|LAB|LGH|HIPS|LGH|{0:yyyyMMddHHmmss}||ORU^R01^ORU_R01|R{1}|P|2.4\rPID|1||M{1}^^^LGH^MR||Haddad^Ruth^^^MS^^L||19620418|F||4\r" +
                    "OBR|1|PL{1}|FL{1}|26604007^FBC^SCT|||{0:yyyyMMddHHmmss}|||||||||DOC1^Jones^Mary||||||{0:yyyyMMddHHmmss}||HM|F|||||||8003612000000184&Jones&Mary&&&&&&&AUSHIC\r" +
                    "OBX|1|FT|26604007^FBC^SCT||Haemoglobin 135 g/L||||||F", reported, id);
                Window.Control<TextBox>(form, "pathReportTextBox").Text = pdf;
                Window.Call(form, "notifyPathButton_Click", null, EventArgs.Empty);
                // Success here only means the message was accepted; the upload itself is checked
                // by polling below.
                Assert.StartsWith("Success", Window.Control<TextBox>(form, "outputBox").Text);

                // Polls up to 60 times, two seconds apart, giving the queue about two minutes to
                // upload the report. The loop ends as soon as a new id appears.
                for (int i = 0; i < 60 && reports().Except(before).Count() == 0; i++)
                {
                    Thread.Sleep(2000);
                }
                // Exactly one new id must appear, so a second new report from the same send also
                // fails the test.
                Assert.Single(reports().Except(before));
            }
        }
    }
}
