/*
 * Checks the refusals the SMD services give. Each test provokes one case through the shared
 * helpers of SmdJobTests and Backend, then asserts the fault type and its error code. The cases
 * are: a caller without an internal certificate, a caller whose certificate does not chain to the
 * CA, forwarding without the right caller or receiver certificate, a repeated or misaddressed
 * transport response, removing responses that were never delivered or never retrieved, and a badly
 * formed organisation identifier. The class sits in the Backend collection, so its tests do not
 * run in parallel with the job tests that use the same hosts.
 */
using System.ServiceModel;
using HIPS.SMD.Client.Proxy;
using HIPS.SMD.Service.Contract.Types;
using Xunit;
using static HIPS.SMD.Tests.Backend;
using Error = HIPS.SMD.Service.Contract.Types.Error;
using Smr = HIPS.SMD.Service.Contract.Types.Smr;
using Trd = HIPS.SMD.Service.Contract.Types.Trd;
using Trr = HIPS.SMD.Service.Contract.Types.Trr;

namespace HIPS.SMD.Tests
{
    /// <summary>
    /// The checks the SMD jobs rest on: internal callers, forwarding rules, duplicates, and the identifiers given.
    /// </summary>
    [Collection("Backend")]
    public class SmdCheckTests
    {
        [Fact]
        public void InternalServiceRefusesACallerWithoutAnInternalCertificate()
        {
            // Reading the store through the SmrAsPartner endpoint must fail with the standard
            // fault and code Item6 instead of returning messages.
            var fault = Assert.Throws<FaultException<StandardErrorType>>(() => SmdJobTests.Sealed("SmrAsPartner"));
            Assert.Equal(StandardErrorCodeType.Item6, fault.Detail.errorCode);
        }

        [Fact]
        public void InternalServiceRefusesACallerWhoseCertificateDoesNotChainToTheCa()
        {
            // ThrowsAny accepts FaultException or any subclass, because this refusal is recognised
            // by its message text rather than by a typed detail; limit 1 keeps the request
            // minimal.
            var fault = Assert.ThrowsAny<FaultException>(() => Call(new ErrorMessageRetrievalProxy("ErrorAsUntrusted"), p => p.retrieve(new Error.retrieveRequest(new Error.retrieve { limit = 1 }))));
            Assert.Contains("certificate is invalid", fault.Message);
        }

        /// <summary>
        /// Two cases. Through SmdAsPartner the caller is refused with Item6, even though the
        /// partner's own encryption certificate is named as receiver. Through the internal Smd
        /// endpoint, naming LocalEnc as receiver certificate for a message addressed to Partner
        /// yields Item11.
        /// </summary>
        [Theory]
        [InlineData("SmdAsPartner", PartnerEnc, StandardErrorCodeType.Item6)]
        [InlineData("Smd", LocalEnc, StandardErrorCodeType.Item11)]
        public void ForwardingNeedsAnInternalCallerAndTheReceiversCertificate(string endpoint, string receiverCertificate, StandardErrorCodeType expected)
        {
            // The message is sealed from Local to Partner with PartnerEnc and LocalTls, then
            // wrapped by Forwarded with the partner's delivery address and the receiver
            // certificate under test.
            var message = Forwarded(Backend.Sealed(Local, Partner, PartnerEnc, LocalTls), "http://127.0.0.1:8402/SealedMessageDelivery", receiverCertificate);
            // Deliver throws on the fault, so the error code is read from the exception detail
            // rather than from a returned status.
            Assert.Equal(expected, Assert.Throws<FaultException<StandardErrorType>>(() => SmdJobTests.Deliver(message, endpoint)).Detail.errorCode);
        }

        [Fact]
        public void RepeatedTransportResponseIsRefused()
        {
            // The organisations go in the order Partner, Local, Partner, the same order the
            // success tests deliver without error.
            var response = Response("urn:uuid:invocation", Partner, Local, Partner);
            // The first delivery must succeed; a fault here fails the test before the repeat is
            // tried.
            SmdJobTests.Deliver(response);
            // A repeated transport response is a fault with REPEATED_COMMUNICATION, unlike a
            // repeated sealed message, which only returns the Warning status.
            var fault = Assert.Throws<FaultException<StandardErrorType>>(() => SmdJobTests.Deliver(response));
            Assert.Equal(StandardErrorCodeType.REPEATED_COMMUNICATION, fault.Detail.errorCode);
        }

        [Fact]
        public void TransportResponseForAnotherOrganisationIsRefused()
        {
            // Swapping the organisations to Local, Partner, Local makes the response belong to
            // another organisation, which delivery refuses with the typed DeliverErrorType fault
            // and MetadataFailure.
            var fault = Assert.Throws<FaultException<Trd.DeliverErrorType>>(() => SmdJobTests.Deliver(Response("urn:uuid:invocation", Local, Partner, Local)));
            Assert.Equal(Trd.DeliverErrorCodeType.MetadataFailure, fault.Detail.errorCode);
        }

        /// <summary>
        /// Without delivery the ID is unknown, giving DOES_NOT_EXIST. After delivery, but with no
        /// retrieve call in between, the answer is NOT_RETRIEVED, so removal needs a prior
        /// retrieval.
        /// </summary>
        [Theory]
        [InlineData(false, Trr.RemoveErrorCodeType.DOES_NOT_EXIST)]
        [InlineData(true, Trr.RemoveErrorCodeType.NOT_RETRIEVED)]
        public void RemoveRefusesUnknownAndUnretrievedResponses(bool delivered, Trr.RemoveErrorCodeType expected)
        {
            var response = Response("urn:uuid:invocation", Partner, Local, Partner);
            if (delivered)
            {
                SmdJobTests.Deliver(response);
            }

            // The remove names the response ID and Local, the organisation the response was
            // delivered for.
            var remove = new Trr.removeRequest(new Trr.remove { responseId = new[] { response.metadata.responseId }, organisation = Local });
            var fault = Assert.Throws<FaultException<Trr.RemoveErrorType>>(() => Call(new TransportResponseRetrievalProxy("Trr"), p => p.remove(remove)));
            Assert.Equal(expected, fault.Detail.errorCode);
        }

        [Fact]
        public void RetrieveRefusesABadlyFormedOrganisation()
        {
            // Hpio followed by only three digits is the badly formed organisation; retrieval
            // refuses it with Item0.
            var fault = Assert.Throws<FaultException<Trr.RetrieveErrorType>>(() => SmdJobTests.Responses("Trr", Hpio + "123"));
            Assert.Equal(Trr.RetrieveErrorCodeType.Item0, fault.Detail.errorCode);
        }
    }
}
