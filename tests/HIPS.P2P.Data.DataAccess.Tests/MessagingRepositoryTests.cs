/*
 * Persists messaging entities through InteractionRecordRepository and SealedMessageRepository and
 * reads them back. Each test builds a whole object graph and adds it through one repository
 * instance, which it then disposes. It then opens a second instance to query the stored rows with
 * their related entities. Both repositories are made with Store.User and true, and NewScheme gives
 * every graph its own payload scheme and document type.
 */
using System.Linq;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Data.DataAccess.Repository;
using Xunit;
using Enum = HIPS.P2P.Common;

namespace HIPS.P2P.Data.DataAccess.Tests
{
    /// <summary>
    /// Secure messaging: interaction records of the electronic locator service and sealed messages
    /// with their payload and metadata.
    /// </summary>
    public class MessagingRepositoryTests
    {
        /// <summary>
        /// Each call makes a new active scheme with XdmZip packaging and a new document type; the
        /// Store.Unique suffixes on the qualified identifier and the type code keep one call's
        /// values apart from another's.
        /// </summary>
        private static PayloadScheme NewScheme()
        {
            return new PayloadScheme
            {
                QualifiedIdentifier = "http://ns.example/payload/" + Store.Unique(12), PayloadPackagingId = (int)Enum.PayloadPackaging.XdmZip, IsActive = true,
                DocumentType = new DocumentType { Code = "REF" + Store.Unique(6), Description = "Referral" }
            };
        }

        [Fact]
        public void InteractionRecordIsAddedAndFoundByItsLinks()
        {
            var delegateId = "http://ns.example/delegate/" + Store.Unique(12);
            var record = new InteractionRecord
            {
                ProviderOrganisation = new ProviderOrganisation { LegalName = "Receiver" }, PayloadScheme = NewScheme(), ServiceEndpointUri = "https://127.0.0.1/smd", Certificate = "MIIB",
                Delegate = new Delegate { QualifiedIdentifier = delegateId, IsActive = true, Intermediary = new Intermediary { ServiceEndpointUri = "https://127.0.0.1/intermediary" } },
                ServiceInterface = new ServiceInterface { QualifiedIdentifier = Enum.Constants.ServiceInterface.SMD_TLS + "/" + Store.Unique(6) }
            };
            using (var repository = new InteractionRecordRepository(Store.User, true))
            {
                // Add must leave the generated InteractionRecordId on record, because the lookup
                // below compares the found key with it.
                repository.Add(record);
            }

            using (var repository = new InteractionRecordRepository(Store.User, true))
            {
                // The first lambda filters on the delegate and scheme identifiers; the others name
                // related entities loaded with the match, which the asserts on
                // Delegate.Intermediary and PayloadScheme.DocumentType then read.
                var found = repository.Get(r => r.Delegate.QualifiedIdentifier == delegateId && r.PayloadScheme.QualifiedIdentifier == record.PayloadScheme.QualifiedIdentifier,
                    r => r.Delegate.Intermediary, r => r.PayloadScheme.DocumentType);
                Assert.Equal(record.InteractionRecordId, found.InteractionRecordId);
                Assert.Equal("https://127.0.0.1/intermediary", found.Delegate.Intermediary.ServiceEndpointUri);
                Assert.Equal("Referral", found.PayloadScheme.DocumentType.Description);
            }
        }

        [Fact]
        public void SealedMessageIsStoredWithPayloadAndMetadataAndQueried()
        {
            var invocation = "urn:uuid:" + Store.Unique(20);
            var message = new SealedMessage
            {
                MessageDirectionId = (int)Enum.MessageDirection.Outbound, MessageStatusId = (int)Enum.MessageStatus.Outbound_Undelivered, InvocationIdentifier = invocation, CreationTime = System.DateTime.Now,
                MessagePayload = new MessagePayload
                {
                    PayloadScheme = NewScheme(), Contents = new byte[] { 0x50, 0x4B, 3, 4 }, SexId = (int)Enum.Sex.Female, FamilyName = "Patient",
                    SenderOrganisation = new ProviderOrganisation { LegalName = "Sender" }, ReceiverOrganisation = new ProviderOrganisation { LegalName = "Receiver" }
                }
            };
            // SealedMessageMetadatas is never assigned here, so the entity itself must start it as
            // an empty collection.
            message.SealedMessageMetadatas.Add(new SealedMessageMetadata { MetadataType = "http://ns.example/metadata", MetadataValue = new byte[] { 1, 2, 3 } });
            using (var repository = new SealedMessageRepository(Store.User, true))
            {
                repository.Add(message);
                // The status changes after Add and is saved by Modify on the same repository; the
                // later read expects Outbound_Delivered, not the Outbound_Undelivered given at
                // creation.
                message.MessageStatusId = (int)Enum.MessageStatus.Outbound_Delivered;
                repository.Modify(message);
            }

            using (var repository = new SealedMessageRepository(Store.User, true))
            {
                var found = repository.QueryMessage(m => m.InvocationIdentifier == invocation).Single();
                Assert.Equal((int)Enum.MessageStatus.Outbound_Delivered, found.MessageStatusId);
                Assert.Equal(new byte[] { 0x50, 0x4B, 3, 4 }, found.MessagePayload.Contents);
                Assert.Equal("Receiver", found.MessagePayload.ReceiverOrganisation.LegalName);
                // Only SexId was set, so this Description comes from the stored Sex entry loaded
                // with the payload.
                Assert.Equal("Female", found.MessagePayload.Sex.Description);
                Assert.Equal(new byte[] { 1, 2, 3 }, found.SealedMessageMetadatas.Single().MetadataValue);
            }
        }
    }
}
