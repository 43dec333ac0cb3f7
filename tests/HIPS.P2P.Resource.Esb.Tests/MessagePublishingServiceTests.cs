/*
 * Checks that MessagePublishingService maps a stored SealedMessage and its MessageContent into a
 * PublishMessageRequest and sends it over WCF. The test hosts its own Receiver on a ServiceHost,
 * calls PublishMessage while the host is open, and then reads the request that Receiver kept. The
 * service is disposed before the host, and the asserts run only after both are closed, so the call
 * must have completed by then. Expected values are compared as object arrays, which xUnit checks
 * item by item.
 */
using System;
using System.ServiceModel;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Resource.Esb.Service;
using HIPS.P2P.Service.Contract.Messaging.Publishing;
using HIPS.P2P.Service.Contract.Messaging.Publishing.Messages;
using Xunit;
using Contract = HIPS.P2P.Service.Contract.Common;

namespace HIPS.P2P.Resource.Esb.Tests
{
    /// <summary>
    /// HIPS.P2P.Resource.Esb publishing a received message: its profile maps the stored message into the
    /// publishing contract's request, which its proxy sends to the configured endpoint.
    /// </summary>
    public class MessagePublishingServiceTests
    {
        [Fact]
        public void PublishMessageSendsEveryMappedMember()
        {
            var created = new DateTime(2014, 3, 1, 9, 30, 0);
            var modified = new DateTime(2014, 3, 2, 10, 0, 0);
            // Subject-of-care fields sit on the payload and the two timestamps on the message:
            // CreationTime should reach MessageTimestamp and DateModified should reach Timestamp.
            var message = new SealedMessage
            {
                InvocationIdentifier = "urn:uuid:5d0c5e0e-0001",
                CreationTime = created,
                DateModified = modified,
                MessagePayload = new MessagePayload
                {
                    Ihi = "8003608166690503",
                    FamilyName = "Citizen",
                    GivenNames = "Jane",
                    DateOfBirth = new DateTime(1980, 5, 17),
                    Sex = new Sex { SexId = 2, Code = "F" }
                }
            };
            // Class and status are set both by id and as navigation objects with descriptions; the
            // contract side expects the enum members Success and Delivered.
            var response = new TransportResponse
            {
                ResponseIdentifier = "urn:uuid:5d0c5e0e-0002",
                ResponseTime = created.AddMinutes(5),
                TransportResponseClassId = 1,
                TransportResponseClass = new TransportResponseClass { TransportResponseClassId = 1, Description = "Success" },
                TransportResponseStatusId = 2,
                TransportResponseStatus = new TransportResponseStatus { TransportResponseStatusId = 2, Description = "Delivered" },
                Final = true,
                ResponseCode = "OK",
                Message = "Delivered",
                DigestValue = "ZGlnZXN0",
                DateModified = modified
            };
            response.TransportResponseMetadatas.Add(new TransportResponseMetadata
            {
                MetadataType = "http://ns.example/metadata/type",
                MetadataValue = new byte[] { 7, 8 },
                DateModified = modified
            });
            // TransportResponses and TransportResponseMetadatas are only added to here, so the
            // entities must create these collections themselves.
            message.TransportResponses.Add(response);

            var receiver = new Receiver();
            // Passing an instance to ServiceHost needs Receiver to be marked
            // InstanceContextMode.Single, as its attribute does; that one object then takes the
            // call and keeps the request.
            using (var host = new ServiceHost(receiver))
            {
                host.AddServiceEndpoint(typeof(IMessagePublishingService), new BasicHttpBinding(), "http://127.0.0.1:58741/esb/publishing");
                host.Open();
                using (var service = new MessagePublishingService(new LocalUser { Login = "tester", AccessingHpio = "8003621111111111" }))
                {
                    service.PublishMessage(message, new MessageContent { Payload = new byte[] { 1, 2, 3 } });
                }
            }

            // If nothing reached the host, Request is still null and the next line throws a
            // NullReferenceException instead of failing an assert.
            PublishMessageRequest sent = receiver.Request;
            Assert.Equal(new byte[] { 1, 2, 3 }, sent.Content.Payload);
            Assert.Equal("urn:uuid:5d0c5e0e-0001", sent.Metadata.InvocationIdentifier);
            Assert.Equal(created, sent.Metadata.MessageTimestamp);
            Assert.Equal(modified, sent.Metadata.Timestamp);
            Contract.DTO.ConsumerIdentity subject = sent.Metadata.SubjectOfCare;
            // Sex arrives as the Code "F" of the Sex entity, not as its SexId of 2.
            Assert.Equal(
                new object[] { "8003608166690503", "Citizen", "Jane", new DateTime(1980, 5, 17), "F" },
                new object[] { subject.Ihi, subject.FamilyName, subject.GivenNames, subject.DateOfBirth, subject.Sex });
            Contract.DTO.TransportResponse sentResponse = Assert.Single(sent.Metadata.TransportResponses);
            Assert.Equal(
                new object[] { "urn:uuid:5d0c5e0e-0002", created.AddMinutes(5), Contract.TransportResponseClass.Success, Contract.TransportResponseStatus.Delivered, true, "OK", "Delivered", "ZGlnZXN0", modified },
                new object[] { sentResponse.ResponseIdentifier, sentResponse.ResponseTime, sentResponse.ResponseClass, sentResponse.ResponseStatus, sentResponse.Final, sentResponse.ResponseCode, sentResponse.Message, sentResponse.DigestValue, sentResponse.Timestamp });
            Contract.DTO.OtherTransportMetadata metadata = Assert.Single(sentResponse.OtherTransportMetadata);
            // The metadata type, a string in the model, becomes a Uri in the contract.
            Assert.Equal(new Uri("http://ns.example/metadata/type"), metadata.MetadataType);
            Assert.Equal(new byte[] { 7, 8 }, metadata.MetadataValue);
        }

        /// <summary>
        /// The publishing endpoint; keeps the request it receives.
        /// </summary>
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        private class Receiver : IMessagePublishingService
        {
            /// <summary>
            /// Set when the host dispatches PublishMessage; it stays null until then.
            /// </summary>
            public PublishMessageRequest Request { get; private set; }

            public void PublishMessage(PublishMessageRequest request)
            {
                Request = request;
            }
        }
    }
}
