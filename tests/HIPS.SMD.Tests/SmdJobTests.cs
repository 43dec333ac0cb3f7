/*
 * Exercises the normal jobs of the SMD and decrypter services end to end. Each test builds sealed
 * messages or transport responses with Backend's helpers and sends them through the static helpers
 * here. It then reads them back through the retrieval proxies or the P2P log file. SmdCheckTests
 * also uses Deliver, Sealed and Responses, so these return only the status or list and let faults
 * escape as exceptions. All tests share the hosts' stored state, so each one finds its own items
 * by invocation or response ID rather than by counting.
 */
using System.Linq;
using System.ServiceModel;
using System.Text;
using HIPS.Decrypter.Client.Proxy;
using HIPS.SMD.Client.Proxy;
using HIPS.SMD.Service.Contract.Types;
using Xunit;
using static HIPS.SMD.Tests.Backend;
using Error = HIPS.SMD.Service.Contract.Types.Error;
using Smd = HIPS.SMD.Service.Contract.Types.Smd;
using Smr = HIPS.SMD.Service.Contract.Types.Smr;
using Trd = HIPS.SMD.Service.Contract.Types.Trd;
using Trr = HIPS.SMD.Service.Contract.Types.Trr;
using Umr = HIPS.Decrypter.Service.Contract.Types.Umr;

namespace HIPS.SMD.Tests
{
    /// <summary>
    /// The jobs of the SMD and decrypter services, each by a client call through the proxies to the running hosts.
    /// </summary>
    [Collection("Backend")]
    public class SmdJobTests
    {
        /// <summary>
        /// Wraps the message in a deliver request, sends it through a proxy for the named endpoint
        /// via Call, and returns only the status. Faults reach the caller as FaultException. The
        /// default endpoint is Smd.
        /// </summary>
        internal static Smd.DeliverStatusType Deliver(Smd.SealedMessageType message, string endpoint = "Smd")
        {
            return Call(new SealedMessageDeliveryProxy(endpoint), p => p.deliver(new Smd.deliverRequest { deliver = new Smd.deliver { message = message } })).deliverResponse.status;
        }

        /// <summary>The stored sealed messages (an empty list arrives as null).</summary>
        internal static Smr.SealedMessageType[] Sealed(string endpoint)
        {
            // A limit of 100000 fetches the whole store in one call, so a test can search it for
            // its own invocation ID.
            return Call(new SealedMessageRetrievalProxy(endpoint), p => p.retrieve(new Smr.retrieveRequest { retrieve = new Smr.retrieve { limit = 100000 } })).retrieveResponse.message ?? new Smr.SealedMessageType[0];
        }

        internal static Trd.DeliverStatusType Deliver(Trd.TransportResponseType response)
        {
            // Sends the response as a one-element batch and returns that batch's status.
            return Call(new TransportResponseDeliveryProxy("Trd"), p => p.deliver(new Trd.deliverRequest(new[] { response }))).deliverResponse.status;
        }

        internal static Trd.TransportResponseType[] Responses(string endpoint, string organisation)
        {
            // Lists the stored responses of one organisation with the same limit; a null response
            // list becomes an empty array, so Contains and Single can run on it.
            return Call(new TransportResponseRetrievalProxy(endpoint), p => p.retrieve(new Trr.retrieveRequest(new Trr.retrieve { limit = 100000, organisation = organisation }))).retrieveResponse.list.response ?? new Trd.TransportResponseType[0];
        }

        [Fact]
        public void DeliverStoresForLocalOrganisationAndWarnsOnRepeat()
        {
            // Sealed from Partner to Local with LocalEnc, so Local's own service stores it instead
            // of forwarding it.
            var message = Backend.Sealed(Partner, Local, LocalEnc, PartnerTls);
            Assert.Equal(Smd.DeliverStatusType.Success, Deliver(message));
            // Delivering the same message again is not a fault: the service answers Warning,
            // whereas a repeated transport response is refused.
            Assert.Equal(Smd.DeliverStatusType.Warning, Deliver(message));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DeliverForwardsToPartnerWhereItIsStored(bool bytes)
        {
            // Runs once with bytes false and once with true, passing the flag to Forwarded; in
            // both cases the message must arrive in the partner's store, read through PartnerSmr.
            var message = Forwarded(Backend.Sealed(Local, Partner, PartnerEnc, LocalTls), "http://127.0.0.1:8402/SealedMessageDelivery", PartnerEnc, bytes);
            Assert.Equal(Smd.DeliverStatusType.Success, Deliver(message));
            Assert.Contains(Sealed("PartnerSmr"), m => m.metadata.invocationId == message.metadata.invocationId);
        }

        [Fact]
        public void RetrieveGivesStoredSealedMessagesStillEncrypted()
        {
            var message = Backend.Sealed(Partner, Local, LocalEnc, PartnerTls);
            Deliver(message);
            // Single fails if the message was stored twice or not at all.
            var stored = Sealed("Smr").Single(m => m.metadata.invocationId == message.metadata.invocationId);
            // The stored message's Any element is still encryptedPayload, so this retrieval does
            // not decrypt, unlike the Umr retrieval further down.
            Assert.Equal("encryptedPayload", stored.Any.LocalName);
        }

        [Fact]
        public void TransportResponsesAreStoredRetrievedAndRemoved()
        {
            var response = Response("urn:uuid:invocation", Partner, Local, Partner);
            Assert.Equal(Trd.DeliverStatusType.Success, Deliver(response));
            Assert.Contains(Responses("Trr", Local), r => r.metadata.responseId == response.metadata.responseId);
            // The response is retrieved before it is removed; removing without a retrieval gives
            // NOT_RETRIEVED, as SmdCheckTests shows.
            var removed = Call(new TransportResponseRetrievalProxy("Trr"), p => p.remove(new Trr.removeRequest(new Trr.remove { responseId = new[] { response.metadata.responseId }, organisation = Local })));
            Assert.Equal(Trr.RemoveStatusType.OK, removed.removeResponse1.Single().status);
        }

        [Fact]
        public void FinalTransportResponseIsForwardedAndArchivesTheSealedMessage()
        {
            var message = Backend.Sealed(Partner, Local, LocalEnc, PartnerTls);
            Deliver(message);
            // The response answers the delivered message by its invocation ID, goes from Local to
            // Partner, and names the partner's transport response delivery address.
            var response = Response(message.metadata.invocationId, Local, Partner, Local, "http://127.0.0.1:8402/TransportResponseDelivery");
            Assert.Equal(Trd.DeliverStatusType.Success, Deliver(response));
            // Forwarding is checked on the partner's side, and afterwards the sealed message must
            // be gone from Local's Smr store.
            Assert.Contains(Responses("PartnerTrr", Partner), r => r.metadata.responseId == response.metadata.responseId);
            Assert.DoesNotContain(Sealed("Smr"), m => m.metadata.invocationId == message.metadata.invocationId);
        }

        [Fact]
        public void ErrorLogHoldsTheRepeatedDelivery()
        {
            var message = Backend.Sealed(Partner, Local, LocalEnc, PartnerTls);
            Deliver(message);
            // The second delivery of the same message is what writes the error log entry.
            Deliver(message);
            // Reads the whole error log; errorMessage may be null when the log is empty.
            var log = Call(new ErrorMessageRetrievalProxy("Error"), p => p.retrieve(new Error.retrieveRequest(new Error.retrieve { limit = 100000 }))).retrieveResponse;

            // Unless the P2P log service's scheduler retrieved the entry first (it harvests the same log).
            if (!(log.errorMessage ?? new Error.ErrorMessageType[0]).Any(e => e.sealedMessageMetadata != null && e.sealedMessageMetadata.invocationId == message.metadata.invocationId))
            {
                // A harvested entry appears in the P2P log as text holding "Invocation Id: " and
                // the ID.
                Assert.Contains("Invocation Id: " + message.metadata.invocationId, P2PLog());
            }
        }

        [Fact]
        public void TheP2PLogServiceHarvestsTheErrorLog()
        {
            var message = Backend.Sealed(Partner, Local, LocalEnc, PartnerTls);
            Deliver(message);
            Deliver(message);

            // The log service's scheduler (setting 16: every 30 seconds in the tests) writes each entry as an error in the P2P log.
            for (var i = 0; !P2PLog().Contains("Invocation Id: " + message.metadata.invocationId); i++)
            {
                // Each pass checks the log and then sleeps one second, so the assertion fails
                // after 90 sleeps, about three scheduler periods.
                Assert.True(i < 90, "The error log entry did not reach the P2P log.");
                System.Threading.Thread.Sleep(1000);
            }

            // Checks the logger name and prefix that harvested entries carry, not only the ID.
            Assert.Contains("ERROR HIPS.P2P.Business.Service.LogService - SMD Error Log: ", P2PLog());
        }

        private static string P2PLog()
        {
            // The local host's P2P log is read afresh on every call; FileShare.ReadWrite lets the
            // file open while the host still holds it open for writing.
            using (var reader = new System.IO.StreamReader(new System.IO.FileStream("/var/lib/hips-backend/run/local-host/p2p.log", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite)))
            {
                return reader.ReadToEnd();
            }
        }

        [Fact]
        public void UnsealedMessagesAreDecryptedForTheLocalCertificateOnly()
        {
            var mine = Backend.Sealed(Partner, Local, LocalEnc, PartnerTls);
            // Both messages go from Partner to Local, but only mine is encrypted with LocalEnc;
            // other uses PartnerEnc, which Local cannot decrypt.
            var other = Backend.Sealed(Partner, Local, PartnerEnc, PartnerTls);
            Deliver(mine);
            Deliver(other);
            // The decrypter's Umr retrieval returns each stored message with either a decrypted
            // signed payload or an error.
            var list = Call(new UnsealedMessageRetrievalProxy("Umr"), p => p.retrieve(new Umr.retrieveRequest { retrieve = new Umr.retrieve { limit = 100000 } })).retrieveResponse.list.message;
            var decrypted = list.Single(m => m.metadata.invocationId == mine.metadata.invocationId);
            Assert.Null(decrypted.error);
            // The decrypted payload is read as UTF-8 and must contain the test text.
            Assert.Contains("clinical document", Encoding.UTF8.GetString(decrypted.signedPayload));
            var refused = list.Single(m => m.metadata.invocationId == other.metadata.invocationId);
            // This error code is the decrypter contract's own StandardErrorCodeType, not the SMD
            // one.
            Assert.Equal(HIPS.Decrypter.Service.Contract.Types.StandardErrorCodeType.Item11, refused.error.errorCode);
        }

        [Fact]
        public void DeliverToUnknownOrganisationIsRefused()
        {
            // Hpio with an organisation number Local's service does not know is refused with the
            // typed DeliverErrorType fault, whose delivery response class is Error.
            var fault = Assert.Throws<FaultException<Smd.DeliverErrorType>>(() => Deliver(Backend.Sealed(Partner, Hpio + "8003629999999999", LocalEnc, PartnerTls)));
            Assert.Equal(Trd.ResponseClassType.Error, fault.Detail.deliveryResponse.responseClass);
        }

        [Fact]
        public void DeliverWithEmptyServiceCategoryIsABadParameter()
        {
            var message = Backend.Sealed(Partner, Local, LocalEnc, PartnerTls);
            // Only the service category is blanked and the rest stays valid, so Item7 points at
            // that field.
            message.metadata.serviceCategory = string.Empty;
            Assert.Equal(StandardErrorCodeType.Item7, Assert.Throws<FaultException<StandardErrorType>>(() => Deliver(message)).Detail.errorCode);
        }
    }
}
