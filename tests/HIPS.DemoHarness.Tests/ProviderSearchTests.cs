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
    }
}
