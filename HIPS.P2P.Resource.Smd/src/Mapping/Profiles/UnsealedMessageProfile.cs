/*
 * Maps retrieve responses and the unsealed messages they carry into the program's SealedMessage
 * model for inbound messages. A retrieve response becomes an ActivityResult whose Result is built
 * from the response list's message entries. Each UnsealedMessageType becomes one SealedMessage,
 * and the same source object also feeds its MessagePayload, its single TransportResponse and,
 * through the metadata-entry map, its SealedMessageMetadata list. The SealedMessage map depends on
 * the other maps in this profile being registered alongside it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AutoMapper;
using HIPS.Decrypter.Service.Contract.Types;
using HIPS.Decrypter.Service.Contract.Types.Umr;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Extensions;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Resource.Smd.Mapping.Profiles
{
    internal class UnsealedMessageProfile : Profile
    {
        #region Overrides of Profile

        public override string ProfileName
        {
            // Uses the runtime type name, so a subclass would report its own name rather than this
            // one.
            get { return this.GetType().Name; }
        }

        /// <summary>
        /// AutoMapper calls this when the profile is added to a configuration, and all five maps
        /// are registered in that single pass.
        /// </summary>
        protected override void Configure()
        {
            #region UnsealedMessageType mapping
            // A retrieve response with no list maps to a null Result, yet Status is still OK.
            this.CreateMap<retrieveResponse1, ActivityResult<List<SealedMessage>>>()
                .ForMember(dest => dest.Result, opt => opt.MapFrom(src => src.retrieveResponse.list == null ? null : src.retrieveResponse.list.message))
                .ForMember(dest => dest.Status, opt => opt.UseValue(ActivityStatus.OK));

            // Creation and expiry times are converted to local time. Expiry becomes null when
            // expiryTimeSpecified is false, so an unset expiry is not read as DateTime's default
            // value. Direction and status are fixed as inbound and unacknowledged. Wrapping the
            // source in a one-element array yields exactly one TransportResponse per message.
            this.CreateMap<UnsealedMessageType, SealedMessage>()
                .ForMember(dest => dest.MessagePayload, opt => opt.MapFrom(src => src))
                .ForMember(dest => dest.CreationTime, opt => opt.MapFrom(src => src.metadata.creationTime.ToLocalTime()))
                .ForMember(dest => dest.ExpiryTime,
                           opt => opt.MapFrom(src => src.metadata.expiryTimeSpecified ? (DateTime?) src.metadata.expiryTime.ToLocalTime() : null))
                .ForMember(dest => dest.InvocationIdentifier, opt => opt.MapFrom(src => src.metadata.invocationId))
                .ForMember(dest => dest.MessageDirectionId, opt => opt.UseValue((int)Common.MessageDirection.Inbound))
                .ForMember(dest => dest.MessageStatusId, opt => opt.UseValue((int)Common.MessageStatus.Inbound_Unacknowledged))
                .ForMember(dest => dest.SealedMessageMetadatas, opt => opt.MapFrom(src => src.metadata.otherTransportMetadata))
                .ForMember(dest => dest.TransportResponses, opt => opt.MapFrom(src => new[] {src}));

            // Empty or null sender and receiver individual URIs both become null, while
            // organisation URIs are copied unchanged. Contents come from the signed payload.
            this.CreateMap<UnsealedMessageType, MessagePayload>()
                .ForMember(dest => dest.Contents, opt => opt.MapFrom(src => src.signedPayload))
                .ForMember(dest => dest.PayloadScheme, opt => opt.MapFrom(src => src.metadata.serviceCategory))
                .ForMember(dest => dest.ReceiverIndividualUri, opt => opt.MapFrom(src => string.IsNullOrEmpty(src.metadata.receiverIndividual) ? null : src.metadata.receiverIndividual))
                .ForMember(dest => dest.ReceiverOrganisationUri, opt => opt.MapFrom(src => src.metadata.receiverOrganisation))
                .ForMember(dest => dest.SenderIndividualUri, opt => opt.MapFrom(src => string.IsNullOrEmpty(src.metadata.senderIndividual) ? null : src.metadata.senderIndividual))
                .ForMember(dest => dest.SenderOrganisationUri, opt => opt.MapFrom(src => src.metadata.senderOrganisation));

            // DeliveryEndpoint takes the last route record whose service interface matches the
            // transport-response delivery URI. Enumerable.Last throws InvalidOperationException if
            // no record matches. ResponseTime and ResponseIdentifier are produced at mapping time,
            // so every mapping gets the current local time and a fresh urn:uuid value.
            // SourceOrganisationUri is set to the receiver organisation.
            this.CreateMap<UnsealedMessageType, TransportResponse>()
                .ForMember(dest => dest.DeliveryEndpoint, opt => opt.MapFrom(src => src.metadata.routeRecord.Last(r => r.interaction.serviceInterface == "http://ns.electronichealth.net.au/smd/intf/TransportResponseDelivery/TLS/2010").interaction.serviceEndpoint))
                .ForMember(dest => dest.Final, opt => opt.UseValue(true))
                .ForMember(dest => dest.InvocationIdentifier, opt => opt.MapFrom(src => src.metadata.invocationId))
                .ForMember(dest => dest.ReceiverOrganisationUri, opt => opt.MapFrom(src => src.metadata.receiverOrganisation))
                .ForMember(dest => dest.SenderOrganisationUri, opt => opt.MapFrom(src => src.metadata.senderOrganisation))
                .ForMember(dest => dest.SourceOrganisationUri, opt => opt.MapFrom(src => src.metadata.receiverOrganisation))
                .ForMember(dest => dest.TransportResponseStatusId, opt => opt.UseValue((int)Common.TransportResponseStatus.Inbound_Undelivered))
                .ForMember(dest => dest.ResponseTime, opt => opt.ResolveUsing(res => DateTime.Now))
                .ForMember(dest => dest.ResponseIdentifier, opt => opt.ResolveUsing(res => string.Format("urn:uuid:{0}", Guid.NewGuid())))
                .ForMember(dest => dest.Message, opt => opt.MapFrom(src => src.error.message));

            // String values are stored as UTF-8 bytes, and byte arrays pass through unchanged. Any
            // other value is stored as the UTF-8 bytes of its type's full name; for example, a
            // boxed int is stored as the bytes of "System.Int32".
            this.CreateMap<OtherTransportMetadataEntryType, SealedMessageMetadata>()
                .ForMember(dest => dest.MetadataType, opt => opt.MapFrom(src => src.metadataType))
                .ForMember(dest => dest.MetadataValue, opt => opt.MapFrom(src => src.metadataValue is string ? (object) Encoding.UTF8.GetBytes((string) src.metadataValue) : src.metadataValue is byte[] ? src.metadataValue : Encoding.UTF8.GetBytes(src.metadataValue.GetType().FullName)));

            #endregion
        }

        #endregion
    }
}
