/*
 * Sends a discharge summary as a CDA message from the local organisation's delivery service and
 * follows it to the partner's receipt service. The test admits a patient, builds the summary, then
 * polls three times with Eventually: until the send is accepted, until the partner's query lists
 * the message under the returned invocation identifier, and until the local delivery query reports
 * it acknowledged. Both users share one login and differ only in accessing HPIO, which places each
 * call at one organisation or the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HIPS.P2P.Client.Proxy;
using HIPS.P2P.Service.Contract.Common;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.DTO.UserIdentity;
using HIPS.SMD.Tests;
using Xunit;
using Delivery = HIPS.P2P.Service.Contract.Messaging.Delivery.Message;
using Receipt = HIPS.P2P.Service.Contract.Messaging.Receipt.Message;

namespace HIPS.AppServer.Tests
{
    /// <summary>
    /// A CDA document sent from the local organisation to the partner through the P2P services: the local P2P services
    /// read the document and check the patient's IHI through the app server (CdaEndPoint, IhiEndPoint), package it, and
    /// the schedulers deliver it to the partner, whose P2P services unpackage it through the app server.
    /// </summary>
    [Collection("Backend")]
    public class CdaMessageJobTests
    {
        /// <summary>
        /// Local's HPIO is the sender identifier in the request below and Partner's is the
        /// receiver; Local is used against MessageDelivery and Partner against
        /// PartnerMessageReceipt.
        /// </summary>
        private static readonly LocalUser Local = new LocalUser { AccessingHpio = "8003621111111111", Login = "tester", Domain = "test", FamilyName = "Tester" };
        private static readonly LocalUser Partner = new LocalUser { AccessingHpio = "8003622222222227", Login = "tester", Domain = "test", FamilyName = "Tester" };

        [Fact]
        public void ADischargeSummaryReachesThePartnerAsACdaDocument()
        {
            string mrn = PcehrJobs.AdmitOlivia();
            var summary = PcehrJobs.DischargeSummary(mrn);
            // The expiry is a day ahead, far longer than Eventually ever waits.
            var request = new Delivery.SendMessageRequest
            {
                User = Local,
                Sender = new MessageAddressee { Organisation = new ProviderOrganisationIdentity { Identifier = Hpio("8003621111111111") } },
                Receiver = new MessageAddressee { Organisation = new ProviderOrganisationIdentity { Identifier = Hpio("8003622222222227") } },
                ContentPackage = new CdaMessageContentPackage
                {
                    HospitalCode = PcehrJobs.Hospital,
                    HospitalCodeSystem = PcehrJobs.CodeSystem,
                    Content = new CdaMessageContent
                    {
                        Document = summary.CdaDocumentXmlBytes,
                        Attachments = summary.Attachments.Select(a => new Attachment { Name = a.FileName, Payload = a.Content }).ToList()
                    }
                },
                Expiry = DateTime.Now.AddDays(1)
            };
            // Sent once the directory synchronisation has brought the partner.
            string id = Eventually(() =>
            {
                // A fault is turned into null so Eventually keeps retrying; any other exception
                // ends the test at once.
                try
                {
                    return Backend.Call(new MessageDeliveryProxy("MessageDelivery"), p => p.SendMessage(request)).Data;
                }
                catch (System.ServiceModel.FaultException)
                {
                    return null;
                }
            });

            // SingleOrDefault yields null until the message arrives, which keeps the poll going;
            // two messages with the same identifier would throw instead.
            var received = Eventually(() => Backend.Call(new MessageReceiptProxy("PartnerMessageReceipt"), p => p.QueryMessages(new Receipt.QueryMessagesRequest { User = Partner, RecordLimit = 1000 })).Data.SingleOrDefault(m => m.InvocationIdentifier == id));
            Assert.Equal("18842-5", received.PayloadScheme.DocumentType.Code);
            var content = Backend.Call(new MessageReceiptProxy("PartnerMessageReceipt"), p => p.GetCdaMessage(new Receipt.GetCdaMessageRequest { User = Partner, InvocationIdentifier = id })).Data;
            Assert.Equal(summary.CdaDocumentXmlBytes, content.Document);
            // The attachment named content.pdf must carry the same PDF bytes the summary was built
            // around.
            Assert.Equal(PcehrJobs.Pdf, content.Attachments.Single(a => a.Name == "content.pdf").Payload);

            // Eventually needs a reference type, so the status check is mapped to a boxed true or
            // to null; Single throws if the query returns none or more than one message for the
            // identifier.
            Eventually(() => Backend.Call(new MessageDeliveryProxy("MessageDelivery"), p => p.QueryMessages(new Delivery.QueryMessagesRequest { User = Local, InvocationIdentifiers = new List<string> { id }, RecordLimit = 10 })).Data.Single().MessageStatus == OutboundMessageStatus.Acknowledged ? (object)true : null);
        }

        /// <summary>
        /// Wraps an HPIO number as an organisation identifier whose type code is HPIO.
        /// </summary>
        private static ProviderOrganisationIdentifier Hpio(string value)
        {
            return new ProviderOrganisationIdentifier { Value = value, Type = new ProviderIdentifierType { Code = "HPIO" } };
        }

        /// <summary>Waits (at most four minutes) for the schedulers to bring a result.</summary>
        private static T Eventually<T>(Func<T> result) where T : class
        {
            // The check runs first and the one-second sleep follows only a null result, so a ready
            // value returns without waiting. Example: a result that appears after 10 seconds
            // returns on about the eleventh try; after four minutes of nulls the assertion fails
            // with its message.
            for (var start = DateTime.Now; ; System.Threading.Thread.Sleep(1000))
            {
                T value = result();
                if (value != null)
                {
                    return value;
                }

                Assert.True(DateTime.Now - start < TimeSpan.FromMinutes(4), "The schedulers did not get there in time.");
            }
        }
    }
}
