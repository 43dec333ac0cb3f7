using System.Linq;
using System.ServiceModel;
using System.Threading;
using HIPS.P2P.Client.Proxy;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.DTO.UserIdentity;
using HIPS.P2P.Service.Contract.Directory.ProviderOrganisation.Message;
using HIPS.P2P.Service.Contract.Directory.Subscription.Message;
using HIPS.SMD.Tests;
using Xunit;

namespace HIPS.P2P.Service.Tests
{
    /// <summary>
    /// The provider directory jobs through the P2P client proxy (HIPS.P2P.Client.Proxy) against the running host; the directory's answers
    /// come from the NEPS stand-in, directly or through the directory synchronisation and reference data schedulers.
    /// </summary>
    [Collection("Backend")]
    public class DirectoryJobTests
    {
        private static readonly LocalUser User = P2P.User;

        [Fact]
        public void ValidatesAnHpioThroughTheDirectory()
        {
            var request = new GetValidatedHpioRequest
            {
                User = User,
                Identifier = new ProviderOrganisationIdentifier { Value = "8003623333333333", Type = new ProviderIdentifierType { Code = "HPIO" } }
            };

            // The directory synchronisation scheduler brings the subscription's organisations from NEPS when the host starts.
            var response = P2P.WhenReady(() => Backend.Call(new ProviderOrganisationDirectoryProxy("ProviderOrganisationDirectory"), p => p.GetValidatedHpio(request)));

            Assert.Equal("8003623333333333", response.Data.Value);
        }

        [Fact]
        public void FindsOrganisationsByNameInTheNationalDirectory()
        {
            var response = Backend.Call(new SubscriptionProxy("Subscription"), p => p.FindOrganisations(new FindOrganisationsRequest { User = User, NamePattern = "Harbour*" }));

            Assert.Equal(new[] { "Harbour Pathology Pty Ltd" }, response.Data.Organisations.Select(o => o.LegalName));
        }

        [Fact]
        public void SearchesTheReferenceItemsTheSchedulerLoaded()
        {
            var response = Backend.Call(new ReferenceDataProxy("ReferenceData"), p => p.Search(new HIPS.P2P.Service.Contract.Directory.ReferenceData.Message.SearchRequest { User = User, ReferenceSetUri = "urn:x-nhsd.au:set:NHSD:1.0:Suburb", ActiveOnly = true }));

            Assert.Contains(response.Data, item => item.Uri == "urn:x-nhsd.au:item:NHSD:1.0:Suburb;2000");
        }
    }
}
