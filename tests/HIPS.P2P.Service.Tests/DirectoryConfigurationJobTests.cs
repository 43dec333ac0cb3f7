/*
 * Drives the directory configuration operations through DirectoryConfigurationProxy against the
 * shared backend. Every call goes through Call, which hands a new proxy for the
 * "DirectoryConfiguration" endpoint to Backend.Call. Tests that need the local and partner
 * delegates first wait in WaitForDelegates until the directory synchronisation has created both.
 * The xUnit Backend collection runs these tests one at a time alongside the other backend tests.
 * Most tests put back what they change, such as the active flags of the binary scheme and the
 * local delegate.
 */
using System.Linq;
using System.ServiceModel;
using System.Threading;
using HIPS.P2P.Client.Proxy;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Fault;
using HIPS.P2P.Service.Contract.Directory.Configuration.Message;
using HIPS.SMD.Tests;
using Xunit;

namespace HIPS.P2P.Service.Tests
{
    /// <summary>
    /// The directory configuration job (payload schemes, delegates, intermediaries, document types) through the P2P
    /// client proxy against the running host. The delegates are those of the interaction records that the directory
    /// synchronisation scheduler retrieves from the NEPS stand-in for the subscription's organisations.
    /// </summary>
    [Collection("Backend")]
    public class DirectoryConfigurationJobTests
    {
        /// <summary>
        /// The outbound message tests use the same binary scheme, so it must end every test here
        /// active.
        /// </summary>
        private const string Binary = "http://ns.electronichealth.net.au/smd/ps/binary/2010";
        private const string LocalDelegate = Backend.Local, PartnerDelegate = Backend.Partner;

        /// <summary>
        /// Turns the scheme off and back on, checking the listed flag after each change.
        /// </summary>
        [Fact]
        public void DeactivatesAndActivatesAPayloadScheme()
        {
            Call(p => p.ActivatePayloadScheme(new ActivatePayloadSchemeRequest { User = P2P.User, QualifiedIdentifier = Binary, IsActive = false }));
            Assert.False(Call(p => p.ListPayloadSchemes(new ListPayloadSchemesRequest { User = P2P.User })).Data.Single(s => s.QualifiedIdentifier == Binary).IsActive);

            Call(p => p.ActivatePayloadScheme(new ActivatePayloadSchemeRequest { User = P2P.User, QualifiedIdentifier = Binary, IsActive = true }));
            var schemes = Call(p => p.ListPayloadSchemes(new ListPayloadSchemesRequest { User = P2P.User })).Data;
            Assert.True(schemes.Single(s => s.QualifiedIdentifier == Binary).IsActive);
            // The scheme keeps its REFERRAL document type through the flag changes.
            Assert.Equal("REFERRAL", schemes.Single(s => s.QualifiedIdentifier == Binary).DocumentType.Code);
        }

        [Fact]
        public void ListsTheDocumentTypes()
        {
            Assert.Contains(Call(p => p.ListDocumentTypes(new ListDocumentTypesRequest { User = P2P.User })).Data, t => t.Code == "REFERRAL");
        }

        [Fact]
        public void PrioritisesAndDeactivatesADelegate()
        {
            WaitForDelegates();

            // With no other delegate named, the delegate moves ahead of all; with one, just after that one.
            Call(p => p.PrioritiseDelegate(new PrioritiseDelegateRequest { User = P2P.User, QualifiedIdentifier = PartnerDelegate }));
            var delegates = Call(p => p.ListDelegates(new ListDelegatesRequest { User = P2P.User })).Data;
            // A lower PriorityNumber ranks a delegate ahead.
            Assert.True(delegates.Single(d => d.QualifiedIdentifier == PartnerDelegate).PriorityNumber < delegates.Single(d => d.QualifiedIdentifier == LocalDelegate).PriorityNumber);

            Call(p => p.PrioritiseDelegate(new PrioritiseDelegateRequest { User = P2P.User, QualifiedIdentifier = PartnerDelegate, RelativeToQualifiedIdentifier = LocalDelegate }));
            delegates = Call(p => p.ListDelegates(new ListDelegatesRequest { User = P2P.User })).Data;
            // Named relative to the local delegate, the partner now sits just after it, so the
            // order is reversed.
            Assert.True(delegates.Single(d => d.QualifiedIdentifier == LocalDelegate).PriorityNumber < delegates.Single(d => d.QualifiedIdentifier == PartnerDelegate).PriorityNumber);

            Call(p => p.ActivateDelegate(new ActivateDelegateRequest { User = P2P.User, QualifiedIdentifier = LocalDelegate, IsActive = false }));
            Assert.False(Call(p => p.ListDelegates(new ListDelegatesRequest { User = P2P.User })).Data.Single(d => d.QualifiedIdentifier == LocalDelegate).IsActive);
            // Reactivation puts the local delegate back for later tests; the priority order set
            // above is left as it is.
            Call(p => p.ActivateDelegate(new ActivateDelegateRequest { User = P2P.User, QualifiedIdentifier = LocalDelegate, IsActive = true }));
        }

        [Fact]
        public void MediatesADelegateThroughAnIntermediaryThatCanOnlyBeDeletedWhenUnused()
        {
            WaitForDelegates();
            const string Uri = "http://127.0.0.1:8401/intermediary";
            Call(p => p.CreateIntermediary(new CreateIntermediaryRequest { User = P2P.User, Intermediary = new Intermediary { ServiceEndpointUri = Uri, Name = "Test intermediary" } }));
            // A second intermediary with the same endpoint URI is refused, even under another
            // name.
            Assert.Throws<FaultException<ServiceOperationFault>>(() => Call(p => p.CreateIntermediary(new CreateIntermediaryRequest { User = P2P.User, Intermediary = new Intermediary { ServiceEndpointUri = Uri, Name = "Again" } })));

            Call(p => p.MediateDelegate(new MediateDelegateRequest { User = P2P.User, QualifiedIdentifier = PartnerDelegate, IntermediaryServiceEndpointUri = Uri }));
            Assert.Equal(Uri, Call(p => p.ListDelegates(new ListDelegatesRequest { User = P2P.User })).Data.Single(d => d.QualifiedIdentifier == PartnerDelegate).Intermediary.ServiceEndpointUri);
            // Deletion is refused while the partner delegate still uses the intermediary.
            Assert.Throws<FaultException<ServiceOperationFault>>(() => Call(p => p.DeleteIntermediary(new DeleteIntermediaryRequest { User = P2P.User, ServiceEndpointUri = Uri })));

            // Without IntermediaryServiceEndpointUri the delegate is detached, after which the
            // delete succeeds.
            Call(p => p.MediateDelegate(new MediateDelegateRequest { User = P2P.User, QualifiedIdentifier = PartnerDelegate }));
            Call(p => p.DeleteIntermediary(new DeleteIntermediaryRequest { User = P2P.User, ServiceEndpointUri = Uri }));
            Assert.DoesNotContain(Call(p => p.ListIntermediaries(new ListIntermediariesRequest { User = P2P.User })).Data, i => i.ServiceEndpointUri == Uri);
        }

        [Fact]
        public void RefusesAnUnknownItem()
        {
            var fault = Assert.Throws<FaultException<ServiceOperationFault>>(() => Call(p => p.ActivatePayloadScheme(new ActivatePayloadSchemeRequest { User = P2P.User, QualifiedIdentifier = "urn:unknown", IsActive = true })));
            // The fault names the identifier that was not found.
            Assert.Contains("urn:unknown", fault.Detail.Message);
            Assert.Throws<FaultException<ServiceOperationFault>>(() => Call(p => p.PrioritiseDelegate(new PrioritiseDelegateRequest { User = P2P.User, QualifiedIdentifier = "urn:unknown" })));
        }

        private static T Call<T>(System.Func<DirectoryConfigurationProxy, T> call)
        {
            // A new proxy for each call, passed with call to Backend.Call, whose result is
            // returned.
            return Backend.Call(new DirectoryConfigurationProxy("DirectoryConfiguration"), call);
        }

        private static void WaitForDelegates()
        {
            // Polls once a second until both delegates are listed. i counts the sleeps, so the
            // assert fails on the 61st listing that still lacks them, after about 60 seconds.
            for (var i = 0; Call(p => p.ListDelegates(new ListDelegatesRequest { User = P2P.User })).Data.Count(d => d.QualifiedIdentifier == LocalDelegate || d.QualifiedIdentifier == PartnerDelegate) < 2; i++)
            {
                Assert.True(i < 60, "The directory synchronisation brought no delegates.");
                Thread.Sleep(1000);
            }
        }
    }
}
