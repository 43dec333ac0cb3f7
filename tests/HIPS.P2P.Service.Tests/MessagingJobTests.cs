using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using HIPS.P2P.Client.Proxy;
using HIPS.P2P.Service.Contract.Common;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.DTO.UserIdentity;
using HIPS.P2P.Service.Contract.Common.Fault;
using HIPS.SMD.Tests;
using Xunit;
using Delivery = HIPS.P2P.Service.Contract.Messaging.Delivery.Message;
using Receipt = HIPS.P2P.Service.Contract.Messaging.Receipt.Message;

namespace HIPS.P2P.Service.Tests
{
    /// <summary>
    /// P2P messaging end to end between the local organisation (the host on 8401) and the partner organisation (the host
    /// on 8402, with its own P2P data store): the local delivery scheduler seals a message and delivers it through the
    /// SMD services to the partner, whose receipt scheduler retrieves it through its decrypter; the partner's response
    /// comes back to the local response receipt scheduler; the partner publishes what it received.
    /// </summary>
    [Collection("Backend")]
    public class MessagingJobTests
    {
        private const string Binary = "http://ns.electronichealth.net.au/smd/ps/binary/2010";
        private static readonly LocalUser PartnerUser = new LocalUser { AccessingHpio = "8003622222222227", Login = "tester", Domain = "test", FamilyName = "Tester" };

        [Fact]
        public void ABinaryMessageReachesThePartnerWhichRespondsReadsPublishesAndRemovesIt()
        {
            var payload = Encoding.UTF8.GetBytes("referral " + Guid.NewGuid());
            string id = P2P.WhenReady(() => Local(p => p.SendMessage(Send(payload))).Data);

            // Retrieved by the partner's receipt scheduler, with a pending transport response; the SMD service keeps it
            // until that response goes, so each later run retrieves it again and skips it (Inbound finds it once).
            InboundSealedMessage inbound = Eventually(() => Inbound(id));
            Assert.Equal(Binary, inbound.PayloadScheme.QualifiedIdentifier);

            // The partner's response reaches the local response receipt scheduler.
            Eventually(() => OutboundStatus(id) == OutboundMessageStatus.Acknowledged ? (object)true : null);

            // Once its response is delivered, the partner's publishing scheduler writes the message to the folder of its
            // setting 10; then it is read.
            Eventually(() => Inbound(id).MessageStatus == InboundMessageStatus.Published ? (object)true : null);
            Assert.Equal(payload, File.ReadAllBytes("/var/lib/hips-backend/partner/published/" + id + ".bin"));
            Assert.Equal(payload, Partner(p => p.GetMessage(new Receipt.GetMessageRequest { User = PartnerUser, InvocationIdentifier = id, MarkAsRead = true })).Data.Payload);
            Assert.Equal(InboundMessageStatus.Retrieved, Inbound(id).MessageStatus);

            Partner(p => p.RemoveMessage(new Receipt.RemoveMessageRequest { User = PartnerUser, InvocationIdentifier = id }));
            Assert.Equal(InboundMessageStatus.Removed, Inbound(id).MessageStatus);
            Assert.Throws<FaultException<ServiceOperationFault>>(() => Partner(p => p.RemoveMessage(new Receipt.RemoveMessageRequest { User = PartnerUser, InvocationIdentifier = id })));
        }

        [Fact]
        public void AResponseWaitingForDeliveryIsAbortedAndRetriedAndTheFirstFinalResponseSetsTheStatus()
        {
            // The partner delivers its responses once a minute: the response waits in its queue, unless a delivery run
            // under way when the message came delivers it after the abort (the run saves its statuses at its end); the
            // partner then no longer holds the message as removed, and it is sent again.
            string id;
            do
            {
                id = P2P.WhenReady(() => Local(p => p.SendMessage(Send(Encoding.UTF8.GetBytes("to abort")))).Data);
                Eventually(() => Inbound(id), 200);
                Partner(p => p.AbortResponse(new Receipt.AbortResponseRequest { User = PartnerUser, InvocationIdentifier = id }));
                Assert.Equal(InboundMessageStatus.Removed, Inbound(id).MessageStatus);
                Assert.Throws<FaultException<ServiceOperationFault>>(() => Partner(p => p.AbortResponse(new Receipt.AbortResponseRequest { User = PartnerUser, InvocationIdentifier = id })));

                // A final error response for the message fails it.
                var error = Backend.Response(id, Backend.Partner, Backend.Local, Backend.Partner);
                error.deliveryResponse.responseClass = HIPS.SMD.Service.Contract.Types.Trd.ResponseClassType.Error;
                error.deliveryResponse.message = "Refused by the receiver";
                Respond(error);
                Eventually(() => new[] { OutboundMessageStatus.Failed, OutboundMessageStatus.Acknowledged }.Contains(OutboundStatus(id)) ? (object)true : null);
            }
            while (Inbound(id).MessageStatus != InboundMessageStatus.Removed);
            Assert.Equal(OutboundMessageStatus.Failed, OutboundStatus(id));

            // The retried response is delivered, but a message keeps the status of its first final response.
            Partner(p => p.RetryResponse(new Receipt.RetryResponseRequest { User = PartnerUser, InvocationIdentifier = id }));
            Assert.Throws<FaultException<ServiceOperationFault>>(() => Partner(p => p.RetryResponse(new Receipt.RetryResponseRequest { User = PartnerUser, InvocationIdentifier = id })));
            Eventually(() => Outbound(id).TransportResponses.Count(r => r.Final) == 2 ? (object)true : null);
            Assert.Equal(OutboundMessageStatus.Failed, OutboundStatus(id));
        }

        [Fact]
        public void AMessageThatCannotBeDeliveredGetsWarningsUntilItExceedsTheRetryCountOrExpires()
        {
            // Harbour Pathology's interaction record names an SMD endpoint where nothing answers.
            string failing = P2P.WhenReady(() => Local(p => p.SendMessage(Send(Encoding.UTF8.GetBytes("undeliverable"), "8003623333333333"))).Data);
            string expiring = Local(p => p.SendMessage(Send(Encoding.UTF8.GetBytes("expiring"), "8003623333333333", DateTime.Now.AddSeconds(5)))).Data;

            var message = Eventually(() => Outbound(failing).MessageStatus == OutboundMessageStatus.ExceedRetryCount ? Outbound(failing) : null);
            Assert.Contains(message.TransportResponses, r => r.ResponseClass == TransportResponseClass.Warning
                && r.Message.Contains("error occurred sending request to endpoint http://127.0.0.1:8404/SealedMessageDelivery"));
            Assert.Equal(OutboundMessageStatus.UndeliveredExpired, Outbound(expiring).MessageStatus);
        }

        private static Delivery.SendMessageRequest Send(byte[] payload, string receiver = "8003622222222227", DateTime? expiry = null)
        {
            return new Delivery.SendMessageRequest
            {
                User = P2P.User,
                Sender = new MessageAddressee { Organisation = new ProviderOrganisationIdentity { Identifier = Hpio("8003621111111111") } },
                Receiver = new MessageAddressee { Organisation = new ProviderOrganisationIdentity { Identifier = Hpio(receiver) } },
                ContentPackage = new BinaryMessageContentPackage { PayloadScheme = Binary, Content = new BinaryMessageContent { Payload = payload } },
                Expiry = expiry ?? DateTime.Now.AddDays(1)
            };
        }

        private static OutboundSealedMessage Outbound(string id)
        {
            return Local(p => p.QueryMessages(new Delivery.QueryMessagesRequest { User = P2P.User, InvocationIdentifiers = new System.Collections.Generic.List<string> { id }, RecordLimit = 10 })).Data.Single();
        }

        private static InboundSealedMessage Inbound(string id)
        {
            return Partner(p => p.QueryMessages(new Receipt.QueryMessagesRequest { User = PartnerUser, RecordLimit = 1000 })).Data.SingleOrDefault(m => m.InvocationIdentifier == id);
        }

        private static OutboundMessageStatus OutboundStatus(string id)
        {
            return Outbound(id).MessageStatus;
        }

        /// <summary>Waits (at most four minutes, looking every given number of milliseconds) for the schedulers to bring a result.</summary>
        private static T Eventually<T>(Func<T> result, int every = 1000) where T : class
        {
            for (var start = DateTime.Now; ; )
            {
                T value = result();
                if (value != null)
                {
                    return value;
                }

                Assert.True(DateTime.Now - start < TimeSpan.FromMinutes(4), "The schedulers did not get there in time.");
                System.Threading.Thread.Sleep(every);
            }
        }

        private static ProviderOrganisationIdentifier Hpio(string value)
        {
            return new ProviderOrganisationIdentifier { Value = value, Type = new ProviderIdentifierType { Code = "HPIO" } };
        }

        private static T Local<T>(Func<MessageDeliveryProxy, T> call)
        {
            return Backend.Call(new MessageDeliveryProxy("MessageDelivery"), call);
        }

        /// <summary>Hands the local transport response delivery service a response, as the partner would.</summary>
        private static void Respond(HIPS.SMD.Service.Contract.Types.Trd.TransportResponseType response)
        {
            Backend.Call(new HIPS.SMD.Client.Proxy.TransportResponseDeliveryProxy("Trd"), p => p.deliver(new HIPS.SMD.Service.Contract.Types.Trd.deliverRequest(new[] { response })));
        }

        private static T Partner<T>(Func<MessageReceiptProxy, T> call)
        {
            return Backend.Call(new MessageReceiptProxy("PartnerMessageReceipt"), call);
        }
    }
}
