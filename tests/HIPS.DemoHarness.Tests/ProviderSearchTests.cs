/*
 * Exercises the Provider Search tab in two ways. The first builds the tree for one interaction
 * record directly through the form's populate method. The second runs a full search against the
 * back end and then the SMD check. It needs both the organisation and document type lists filled
 * before it can select from them, so it retries binding and searching until they are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.PcehrDataStore.Schemas;
using Xunit;
using Delegate = HIPS.P2P.Service.Contract.Common.DTO.Delegate;

namespace HIPS.DemoHarness.Tests
{
    /// <summary>
    /// The Provider Search tab's tree of a search result and its check of an organisation's readiness for secure
    /// messages (SMD), on the running back end (start-backend.sh).
    /// </summary>
    [Collection("Backend")]
    public class ProviderSearchTests
    {
        [Fact]
        public void AnInteractionRecordWhoseDelegateHasNoIntermediaryIsShown()
        {
            using (var form = Window.Form())
            {
                var records = new TreeNode();
                // The record is attached to a new root node, so the record's own node is the
                // root's first child and its details are that node's children.
                Window.Call(form, "PopulateInteractionRecords", records, new List<InteractionRecord>
                {
                    new InteractionRecord { PayloadScheme = new PayloadScheme { Name = "CDA" }, ServiceInterface = new ServiceInterface { Name = "SMD" }, Delegate = new Delegate { Name = "Partner" }, ServiceEndpointUri = "http://127.0.0.1:8402/SealedMessageDelivery" }
                });

                // With no intermediary set, that node's text ends after the label. With no
                // certificate on the record, the certificate node reads Corrupt, and the tree must
                // still build.
                Assert.Equal(new[] { "Service Interface : SMD", "Delegate : Partner", "Intermediary : ", "URL : http://127.0.0.1:8402/SealedMessageDelivery", "Certificate : Corrupt " },
                    records.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }

        [Fact]
        public void CheckForSmdFindsTheInteractionRecordOfADischargeSummaryAndItsCertificate()
        {
            using (var form = Window.Form())
            {
                var hospitals = Window.Control<ComboBox>(form, "cmbAccessingHpio");
                hospitals.Items.Add(new Hospital { HpiO = "8003621111111111" });
                hospitals.SelectedIndex = 0;
                // The document types and the search result come from the running back end's directory, as the tab gets
                // them; the directory synchronisation may not have run yet when the back end has just started.
                Window.Control<TextBox>(form, "tbFamilyName").Text = "Citizen";
                var organisations = Window.Control<ComboBox>(form, "cmbOrganisation");
                var documentTypes = Window.Control<ComboBox>(form, "cmbDocumentType");
                // Up to 30 tries: the first runs at once and later ones wait two seconds, so the
                // directory has about a minute to fill both lists.
                for (int i = 0; i < 30 && (organisations.Items.Count == 0 || documentTypes.Items.Count == 0); i++)
                {
                    Thread.Sleep(i == 0 ? 0 : 2000);
                    Window.Call(form, "BindDocumentType");
                    Window.Call(form, "btnSearch_Click", null, EventArgs.Empty);
                }
                // Single fails if the search returns no organisation with that legal name, or more
                // than one.
                organisations.SelectedItem = organisations.Items.Cast<ProviderOrganisation>().Single(o => o.LegalName == "Local Health Service");
                documentTypes.SelectedItem = documentTypes.Items.Cast<ReferenceItem>().Single(t => t.DisplayName == "Discharge summary");

                Window.Call(form, "btnCheckForSmd_Click", null, EventArgs.Empty);

                // The status box is split into lines, and each expected line must match exactly,
                // full stop included.
                var status = Window.Control<RichTextBox>(form, "rtbStatus").Text.Split('\n');
                Assert.Contains("Found SMD Channel Type for requested Document Type.", status);
                Assert.Contains("Found 1 interaction records for the requested document type.", status);
                Assert.Contains("Payload Encryption certificate is a NASH Certificate", status);
                Assert.Contains("Certificate status is Active.", status);
            }
        }
    }
}
