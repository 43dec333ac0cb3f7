/*
 * Sends binary messages through MessageDeliveryProxy from the local HPI-O to the partner HPI-O,
 * then follows them through query, read-back, abort and retry. Send waits through P2P.WhenReady
 * until the partner is in the directory and returns the new message's invocation identifier.
 * Status reads the status of one message by that identifier. Each test sends its own message, so
 * the tests never share an identifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Text;
using HIPS.P2P.Client.Proxy;
using HIPS.P2P.Service.Contract.Common;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Fault;
using HIPS.P2P.Service.Contract.Messaging.Delivery.Message;
using HIPS.SMD.Tests;
using Xunit;

namespace HIPS.P2P.Service.Tests
{
    /// <summary>
    /// The outbound message jobs: a binary message sent from the local organisation to the partner in the directory
    /// is stored as an outbound message, then queried, read back, retried and aborted.
    /// </summary>
    [Collection("Backend")]
    public class OutboundMessageJobTests
    {
        private const string Binary = "http://ns.electronichealth.net.au/smd/ps/binary/2010";

        [Fact]
        public void SendsABinaryMessageThatIsStoredAsOutbound()
        {
            // A new Guid in the text makes each payload distinct.
            var payload = Encoding.UTF8.GetBytes("referral " + Guid.NewGuid());
            string id = Send(payload);
            Assert.StartsWith("urn:uuid:", id);

            // Filtering on the one identifier must return exactly one stored message, whose scheme
            // is the binary one it was sent with.
            var stored = Delivery(p => p.QueryMessages(new QueryMessagesRequest { User = P2P.User, InvocationIdentifiers = new List<string> { id }, RecordLimit = 10 })).Data.Single();
            Assert.Equal(Binary, stored.PayloadScheme.QualifiedIdentifier);
            // GetMessage must return the same bytes that were sent.
            Assert.Equal(payload, Delivery(p => p.GetMessage(new GetMessageRequest { User = P2P.User, InvocationIdentifier = id })).Data.Payload);
        }

        [Fact]
        public void RefusesASendWithNoReceiver()
        {
            var request = Request(Encoding.UTF8.GetBytes("no receiver"));
            // Only the receiver is replaced; the fault message must mention the receiver.
            request.Receiver = new MessageAddressee { Organisation = new ProviderOrganisationIdentity { Identifier = Hpio("8003629999999996") } };
            var fault = Assert.Throws<FaultException<ServiceOperationFault>>(() => Delivery(p => p.SendMessage(request)));
            Assert.Contains("receiver", fault.Detail.Message);
        }

        [Fact]
        public void RetriesAnAbortedMessageUnderANewIdentifierWhileNoneIsInProgress()
        {
            string id = Send(Encoding.UTF8.GetBytes("to retry"));
            Delivery(p => p.AbortMessage(new AbortMessageRequest { User = P2P.User, InvocationIdentifier = id }));
            // Aborting marks the message Removed, and aborting it a second time is refused.
            Assert.Equal(OutboundMessageStatus.Removed, Status(id));
            Assert.Throws<FaultException<ServiceOperationFault>>(() => Delivery(p => p.AbortMessage(new AbortMessageRequest { User = P2P.User, InvocationIdentifier = id })));

            string retried = Delivery(p => p.RetryMessage(new RetryMessageRequest { User = P2P.User, InvocationIdentifier = id, Expiry = DateTime.Now.AddDays(1) })).Data;
            // The retry is a new message with its own invocation identifier, though the retry
            // request still names the original id.
            Assert.NotEqual(id, retried);
            // The query leaves out the superseded message and shows its retry.
            Assert.Empty(Delivery(p => p.QueryMessages(new QueryMessagesRequest { User = P2P.User, InvocationIdentifiers = new List<string> { id }, RecordLimit = 10 })).Data);
            // The retried message starts as Undelivered.
            Assert.Equal(OutboundMessageStatus.Undelivered, Status(retried));

            // The retry is in progress: the message can't be retried again.
            Assert.Throws<FaultException<ServiceOperationFault>>(() => Delivery(p => p.RetryMessage(new RetryMessageRequest { User = P2P.User, InvocationIdentifier = id, Expiry = DateTime.Now.AddDays(1) })));
        }

        /// <summary>Sends once the directory synchronisation has brought the receiver.</summary>
        private static string Send(byte[] payload)
        {
            // Data holds the invocation identifier assigned to the sent message.
            return P2P.WhenReady(() => Delivery(p => p.SendMessage(Request(payload)))).Data;
        }

        private static OutboundMessageStatus Status(string id)
        {
            // Single fails unless exactly one message comes back for the identifier.
            return Delivery(p => p.QueryMessages(new QueryMessagesRequest { User = P2P.User, InvocationIdentifiers = new List<string> { id }, RecordLimit = 10 })).Data.Single().MessageStatus;
        }

        private static SendMessageRequest Request(byte[] payload)
        {
            // Sender and receiver are given only by HPIO, and the expiry is one day ahead.
            return new SendMessageRequest
            {
                User = P2P.User,
                Sender = new MessageAddressee { Organisation = new ProviderOrganisationIdentity { Identifier = Hpio("8003621111111111") } },
                Receiver = new MessageAddressee { Organisation = new ProviderOrganisationIdentity { Identifier = Hpio("8003622222222227") } },
                ContentPackage = new BinaryMessageContentPackage { PayloadScheme = Binary, Content = new BinaryMessageContent { Payload = payload } },
                Expiry = DateTime.Now.AddDays(1)
            };
        }

        private static ProviderOrganisationIdentifier Hpio(string value)
        {
            return new ProviderOrganisationIdentifier { Value = value, Type = new ProviderIdentifierType { Code = "HPIO" } };
        }

        private static T Delivery<T>(Func<MessageDeliveryProxy, T> call)
        {
            // A fresh proxy for the "MessageDelivery" endpoint on every call, passed with the call
            // to Backend.Call.
            return Backend.Call(new MessageDeliveryProxy("MessageDelivery"), call);
        }
    }
}
