using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using HIPS.P2P.Service.Contract.Common.DTO;
using Xunit;
using Delegate = HIPS.P2P.Service.Contract.Common.DTO.Delegate;

namespace HIPS.DemoHarness.Tests
{
    /// <summary>
    /// The Provider Search tab's tree of a search result and its check of an organisation's readiness for secure
    /// messages (SMD).
    /// </summary>
    public class ProviderSearchTests
    {
        [Fact]
        public void AnInteractionRecordWhoseDelegateHasNoIntermediaryIsShown()
        {
            using (var form = Window.Form())
            {
                var records = new TreeNode();
                Window.Call(form, "PopulateInteractionRecords", records, new List<InteractionRecord>
                {
                    new InteractionRecord { PayloadScheme = new PayloadScheme { Name = "CDA" }, ServiceInterface = new ServiceInterface { Name = "SMD" }, Delegate = new Delegate { Name = "Partner" }, ServiceEndpointUri = "http://127.0.0.1:8402/SealedMessageDelivery" }
                });

                Assert.Equal(new[] { "Service Interface : SMD", "Delegate : Partner", "Intermediary : ", "URL : http://127.0.0.1:8402/SealedMessageDelivery", "Certificate : Corrupt " },
                    records.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }

        [Fact]
        public void AnOrganisationsOwnSmdChannelIsFoundWithoutItsLocations()
        {
            using (var form = Window.Form())
            {
                var organisation = new ProviderOrganisation { OrganisationId = "urn:x-nhsd.au:id:organisation/ORG-0002", Identifiers = new List<ProviderOrganisationIdentifier>() };
                Window.Control<ComboBox>(form, "cmbOrganisation").Items.Add(organisation);
                Window.Control<ComboBox>(form, "cmbOrganisation").SelectedIndex = 0;
                Window.Control<ComboBox>(form, "cmbDocumentType").Items.Add(new ReferenceItem { Code = "DISCHARGE" });
                Window.Control<ComboBox>(form, "cmbDocumentType").SelectedIndex = 0;
                Window.Call(form, "set_CurrentSearchResult", new SearchResult
                {
                    Locations = new List<ProviderLocation>(),
                    InteractionRecords = new List<InteractionRecord>(),
                    DocumentChannelPreferences = new List<DocumentChannelPreference>
                    {
                        new DocumentChannelPreference { OrganisationId = organisation.OrganisationId, DocumentTypeCode = "DISCHARGE", ChannelTypes = new List<ChannelType> { new ChannelType { ChannelTypeCode = "SMD" } } }
                    }
                });

                Window.Call(form, "btnCheckForSmd_Click", null, System.EventArgs.Empty);

                Assert.Contains("Found SMD Channel Type for requested Document Type.", Window.Control<RichTextBox>(form, "rtbStatus").Text);
            }
        }
    }
}
