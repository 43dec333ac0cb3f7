/*
 * Sends an outbound sealed message to the sealed message delivery service. Deliver first runs
 * ValidateDeliver, which throws ArgumentException or ArgumentNullException naming the dotted path
 * of the failing member. It then maps the encrypted XML payload and the message metadata into a
 * deliver request and sets a single route record mapped from the response delivery interaction.
 * Delivery faults and standard faults are mapped from their Detail into an ActivityResult and
 * returned, not thrown, so the caller gets a result either way. Validation also requires the
 * receiver and sender organisation URIs to agree with the HPI-Os of the organisations and of the
 * two interactions.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Xml;

using HIPS.P2P.Common.Model;
using HIPS.P2P.Resource.Smd.Mapping;
using SmdTypes = HIPS.SMD.Service.Contract.Types.Smd;
using HIPS.P2P.Resource.Smd.Utility;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Common.Model.UserIdentity;
using SealedMessagePayload = HIPS.P2P.Common.Model.MessagePayload;
using ContentIdentifier = HIPS.P2P.Common.Model.PayloadScheme;
using HIPS.SMD.Client.Proxy;
using HIPS.P2P.Common.Extensions;

namespace HIPS.P2P.Resource.Smd.Service
{
    #region Class Declarations

    public class SealedMessageDeliveryService : ResourceAccessServiceBase<SealedMessageDeliveryProxy>, IDisposable
    {
        #region Constructors

        public SealedMessageDeliveryService(UserBase userContext) : base(userContext)
        {
            this.ClientProxy = new SealedMessageDeliveryProxy("SmdSealedMessageDeliveryEndPoint");
        }

        #endregion

        #region Members

        public ActivityResult<string> Deliver(SealedMessage message, XmlDocument encryptedPayload, InteractionRecord responseDeliveryInteraction)
        {
            // Validation runs before any mapping, so the mapper never sees a message that fails
            // these checks.
            ValidateDeliver(message, responseDeliveryInteraction);
            SmdTypes.deliverRequest request = new SmdTypes.deliverRequest()
            {
                deliver = new SmdTypes.deliver
                {
                    message = new SmdTypes.SealedMessageType
                    {
                        encryptedPayload = ObjectMapper.Map<global::HIPS.SMD.Service.Contract.Types.EncryptedPayloadType>(encryptedPayload),
                        metadata = ObjectMapper.Map<SmdTypes.MessageMetadataType>(message)
                    }
                }
            };
            // Because this assignment comes after the object initializer, it replaces any
            // routeRecord the metadata mapping produced with exactly one entry mapped from
            // responseDeliveryInteraction.
            request.deliver.message.metadata.routeRecord = new SmdTypes.RouteRecordEntryType[] { ObjectMapper.Map<SmdTypes.RouteRecordEntryType>(responseDeliveryInteraction) };

            try
            {
                // Fault types other than the two caught below, and any non-fault exception,
                // propagate to the caller.
                return ObjectMapper.Map<ActivityResult<string>>(this.ClientProxy.deliver(request));
            }
            catch (FaultException<SmdTypes.DeliverErrorType> deliverException)
            {
                // Maps the fault's Detail rather than the exception, so the returned result
                // carries the service's error content.
                return ObjectMapper.Map<ActivityResult<string>>(deliverException.Detail);
            }
            catch (FaultException<global::HIPS.SMD.Service.Contract.Types.StandardErrorType> standardException)
            {
                return ObjectMapper.Map<ActivityResult<string>>(standardException.Detail);
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Throws on the first failing check. The parameter name is the dotted path of the member,
        /// with [] standing for any element of a collection.
        /// </summary>
        private void ValidateDeliver(SealedMessage sealedMessage, InteractionRecord responseDeliveryInteraction)
        {
            Helpers.ValidateNotNull(sealedMessage, nameof(sealedMessage));
            Helpers.ValidateUri(sealedMessage.InvocationIdentifier, $"{nameof(sealedMessage)}.{nameof(SealedMessage.InvocationIdentifier)}");
            // Only outbound messages pass; MessageDirectionId is compared against the Outbound
            // enum value cast to int.
            if (sealedMessage.MessageDirectionId != (int)Common.MessageDirection.Outbound)
            {
                throw new ArgumentException("Argument must be Outbound.", $"{nameof(sealedMessage)}.{nameof(SealedMessage.MessageDirectionId)}");
            }
            // A status id of 0 is treated as None and rejected.
            if (sealedMessage.MessageStatusId == 0)
            {
                throw new ArgumentException("Argument must not be None.", $"{nameof(sealedMessage)}.{nameof(SealedMessage.MessageStatusId)}");
            }
            Helpers.ValidateNotNull(sealedMessage.SealedMessageMetadatas, $"{nameof(sealedMessage)}.{nameof(SealedMessage.SealedMessageMetadatas)}");
            // Each metadata entry needs an absolute URI type and a non-empty value. An empty
            // metadata collection passes, since the check above rejects only null.
            foreach (Common.Model.SealedMessageMetadata metadata in sealedMessage.SealedMessageMetadatas)
            {
                Helpers.ValidateUri(metadata.MetadataType, $"{nameof(sealedMessage)}.{nameof(SealedMessage.SealedMessageMetadatas)}[].{nameof(SealedMessageMetadata.MetadataType)}");
                Helpers.ValidateNotEmpty(metadata.MetadataValue, $"{nameof(sealedMessage)}.{nameof(SealedMessage.SealedMessageMetadatas)}[].{nameof(SealedMessageMetadata.MetadataValue)}");
            }
            Helpers.ValidateNotNull(sealedMessage.MessagePayload, $"{nameof(sealedMessage)}.{nameof(SealedMessage.MessagePayload)}");
            Helpers.ValidateNotNull(sealedMessage.MessagePayload.PayloadScheme, $"{nameof(sealedMessage)}.{nameof(SealedMessage.MessagePayload)}.{nameof(SealedMessagePayload.PayloadScheme)}");
            Helpers.ValidateUri(sealedMessage.MessagePayload.PayloadScheme.QualifiedIdentifier, $"{nameof(sealedMessage)}.{nameof(SealedMessage.MessagePayload)}.{nameof(SealedMessagePayload.PayloadScheme)}.{nameof(ContentIdentifier.QualifiedIdentifier)}");
            Helpers.ValidateNotEmpty(sealedMessage.MessagePayload.Contents, $"{nameof(sealedMessage)}.{nameof(SealedMessage.MessagePayload)}.{nameof(SealedMessagePayload.Contents)}");
            Helpers.ValidateUri(sealedMessage.MessagePayload.ReceiverOrganisationUri, $"{nameof(sealedMessage)}.{nameof(SealedMessage.MessagePayload)}.{nameof(SealedMessagePayload.ReceiverOrganisationUri)}");
            Helpers.ValidateUri(sealedMessage.MessagePayload.SenderOrganisationUri, $"{nameof(sealedMessage)}.{nameof(SealedMessage.MessagePayload)}.{nameof(SealedMessagePayload.SenderOrganisationUri)}");
            // The individual URIs are optional: null skips the check, but an empty or whitespace
            // value is still rejected, and any other value must be an absolute URI.
            Helpers.ValidateUri(sealedMessage.MessagePayload.ReceiverIndividualUri, $"{nameof(sealedMessage)}.{nameof(SealedMessage.MessagePayload)}.{nameof(SealedMessagePayload.ReceiverIndividualUri)}", true);
            Helpers.ValidateUri(sealedMessage.MessagePayload.SenderIndividualUri, $"{nameof(sealedMessage)}.{nameof(SealedMessage.MessagePayload)}.{nameof(SealedMessagePayload.SenderIndividualUri)}", true);
            Helpers.ValidateInteraction(sealedMessage.InteractionRecord, $"{nameof(sealedMessage)}.{nameof(SealedMessage.InteractionRecord)}");
            // ValidateInteraction already calls Single on this HPI-O list, so here it holds
            // exactly one entry.
            var interactionReceiverOrgUri = sealedMessage.InteractionRecord.ProviderOrganisation.ProviderOrganisationHpios.Single().ToQualifiedUri();
            // The payload's receiver organisation does not go through ValidateInteraction, so
            // Single throws InvalidOperationException here if its HPI-O list is empty or has more
            // than one entry.
            var payloadReceiverOrgUri = sealedMessage.MessagePayload.ReceiverOrganisation.ProviderOrganisationHpios.Single().ToQualifiedUri();
            var payloadReceiverOrgUri_Original = sealedMessage.MessagePayload.ReceiverOrganisationUri;
            // The stated receiver URI must equal both the payload organisation's HPI-O URI and the
            // target of the delivery interaction. These are ordinal string comparisons, so a
            // difference in case alone fails.
            if (payloadReceiverOrgUri_Original != payloadReceiverOrgUri)
            {
                throw new ArgumentException("Receiver organisation identifier does not match its HPI-O in LHSD.", $"{nameof(sealedMessage)}.{nameof(SealedMessage.MessagePayload)}.{nameof(SealedMessagePayload.ReceiverOrganisationUri)}");
            }
            if (payloadReceiverOrgUri_Original != interactionReceiverOrgUri)
            {
                throw new ArgumentException("Receiver organisation identifier does not match target of message delivery interaction.", $"{nameof(sealedMessage)}.{nameof(SealedMessage.MessagePayload)}.{nameof(SealedMessagePayload.ReceiverOrganisationUri)}");
            }

            Helpers.ValidateInteraction(responseDeliveryInteraction, nameof(responseDeliveryInteraction));
            var interactionSenderOrgUri = responseDeliveryInteraction.ProviderOrganisation.ProviderOrganisationHpios.Single().ToQualifiedUri();
            // SenderOrganisation is optional. When it is null, payloadSenderOrgUri is null and
            // only the comparison with the response delivery interaction applies.
            var payloadSenderOrgUri = sealedMessage.MessagePayload.SenderOrganisation == null ? null : sealedMessage.MessagePayload.SenderOrganisation.ProviderOrganisationHpios.Single().ToQualifiedUri();
            var payloadSenderOrgUri_Original = sealedMessage.MessagePayload.SenderOrganisationUri;
            if (payloadSenderOrgUri != null && payloadSenderOrgUri != payloadSenderOrgUri_Original)
            {
                throw new ArgumentException("Sender organisation identifier does not match its HPI-O in LHSD.", $"{nameof(sealedMessage)}.{nameof(SealedMessage.MessagePayload)}.{nameof(SealedMessagePayload.SenderOrganisationUri)}");
            }
            // Example: with SenderOrganisation null, the check above is skipped, but
            // SenderOrganisationUri must still equal the HPI-O URI of
            // responseDeliveryInteraction's organisation, or this throws.
            if (payloadSenderOrgUri_Original != interactionSenderOrgUri)
            {
                throw new ArgumentException("Sender organisation identifier does not match target of response delivery interaction.", $"{nameof(sealedMessage)}.{nameof(SealedMessage.MessagePayload)}.{nameof(SealedMessagePayload.SenderOrganisationUri)}");
            }
        }
        #endregion

        /// <summary>
        /// An explicit interface member cannot be called by name through this, so the call binds to
        /// the class's other accessible Dispose method.
        /// </summary>
        void IDisposable.Dispose()
        {
            this.Dispose();
        }
    }

    #endregion
}
