/*
 * Converts between the domain TransportResponse model and the SMD service contract types in both
 * directions using AutoMapper. On the outbound side, one TransportResponse becomes a
 * TransportResponseType, and its metadata and deliveryResponse parts are each built from the whole
 * source object by their own maps. On the inbound side, deliver, retrieve and remove replies are
 * wrapped in ActivityResult with an OK status, and the responses they contain are mapped back to
 * TransportResponse. Times go out as UTC and come back as local time, and digests move between
 * base64 text and raw bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Model;
using HIPS.SMD.Service.Contract.Types.Smd;

namespace HIPS.P2P.Resource.Smd.Mapping.Profiles
{
    using AutoMapper;
    using HIPS.SMD.Service.Contract.Types.Trr;
    using DeliveryResponseClass = HIPS.SMD.Service.Contract.Types.Trd.ResponseClassType;
    using TransportResponseClass = HIPS.P2P.Common.TransportResponseClass;
    using TransportResponseStatus = HIPS.P2P.Common.TransportResponseStatus;

    /// <summary>
    /// None of these maps take effect until AutoMapper runs Configure, which it does when this
    /// profile is added to a mapper configuration.
    /// </summary>
    internal class TransportResponseProfile : Profile
    {
        /// <summary>
        /// Uses the runtime type name, so a subclass of this profile would report its own name
        /// rather than this one.
        /// </summary>
        public override string ProfileName
        {
            get { return GetType().Name; }
        }

        protected override void Configure()
        {
            // metadata and deliveryResponse are mapped from the whole TransportResponse.
            // AutoMapper therefore looks up the TransportResponse-to-metadata and
            // TransportResponse-to-DeliveryResponseType maps below. Those maps must stay
            // registered, or mapping this type fails.
            CreateMap<TransportResponse, HIPS.SMD.Service.Contract.Types.Trd.TransportResponseType>()
                .ForMember(dest => dest.final, opt => opt.MapFrom(src => src.Final))
                .ForMember(dest => dest.metadata, opt => opt.MapFrom(src => src))
                .ForMember(dest => dest.deliveryResponse, opt => opt.MapFrom(src => src));

            // otherTransportMetadata is the stored metadata combined by Union with one extra entry
            // that carries DeliveryEndpoint as UTF-8 bytes. Each item in the result is then
            // converted by the TransportResponseMetadata-to-OtherTransportMetadataEntryType map.
            CreateMap<TransportResponse, HIPS.SMD.Service.Contract.Types.Trd.TransportResponseMetadataType>()
                .ForMember(dest => dest.invocationId, opt => opt.MapFrom(src => src.InvocationIdentifier))
                .ForMember(dest => dest.responseId, opt => opt.MapFrom(src => src.ResponseIdentifier))
                .ForMember(dest => dest.receiverOrganisation, opt => opt.MapFrom(src => src.ReceiverOrganisationUri))
                .ForMember(dest => dest.senderOrganisation, opt => opt.MapFrom(src => src.SenderOrganisationUri))
                .ForMember(dest => dest.sourceOrganisation, opt => opt.MapFrom(src => src.SourceOrganisationUri))
                .ForMember(dest => dest.serviceCategory, opt => opt.MapFrom(src => src.SealedMessage.MessagePayload.PayloadScheme.QualifiedIdentifier))
                .ForMember(dest => dest.transportResponseTime, opt => opt.MapFrom(src => src.ResponseTime.ToUniversalTime()))
                .ForMember(dest => dest.otherTransportMetadata, opt => opt.MapFrom(src => src.TransportResponseMetadatas.Union(new List<TransportResponseMetadata>
                    {
                        new TransportResponseMetadata()
                            {
                                // This fixed metadata type string tags the added entry as holding
                                // the delivery endpoint, so the receiver can tell it apart from
                                // the stored metadata entries.
                                MetadataType = "http://torvirix.hips.smd/smd/TransportResponseDelivery/serviceEndpoint",
                                MetadataValue = System.Text.Encoding.UTF8.GetBytes(src.DeliveryEndpoint)
                            }
                    })));

            // A null or empty DigestValue becomes a null byte array, and any other value is
            // base64-decoded. For example, "AQID" becomes the bytes {1, 2, 3}, and text that is
            // not valid base64 makes Convert throw a FormatException. The integer class id is cast
            // to the domain enum before AutoMapper converts it to the contract enum.
            CreateMap<TransportResponse, HIPS.SMD.Service.Contract.Types.Trd.DeliveryResponseType>()
                .ForMember(dest => dest.responseCode, opt => opt.MapFrom(src => src.ResponseCode))
                .ForMember(dest => dest.message, opt => opt.MapFrom(src => src.Message))
                .ForMember(dest => dest.digestValue, opt => opt.MapFrom(src => string.IsNullOrEmpty( src.DigestValue) ? null : Convert.FromBase64String(src.DigestValue)))
                .ForMember(dest => dest.responseClass, opt => opt.MapFrom(src => (TransportResponseClass)src.TransportResponseClassId));

            // Copies the entry as it is. The reverse map at the end of Configure turns the value
            // back into bytes.
            CreateMap<TransportResponseMetadata, OtherTransportMetadataEntryType>()
                .ForMember(dest => dest.metadataType, opt => opt.MapFrom(src => src.MetadataType))
                .ForMember(dest => dest.metadataValue, opt => opt.MapFrom(src => src.MetadataValue));

            // Status is set to OK unconditionally. Only the returned status text is carried
            // into Result.
            CreateMap<HIPS.SMD.Service.Contract.Types.Trd.deliverResponse1, ActivityResult<string>>()
                .ForMember(dest => dest.Result, opt => opt.MapFrom(src => src.deliverResponse.status))
                .ForMember(dest => dest.Status, opt => opt.UseValue(ActivityStatus.OK));

            // When the reply has no response array, an empty array is used instead, so Result is
            // an empty list rather than null. Each element goes through the
            // TransportResponseType-to-TransportResponse map below.
            CreateMap<HIPS.SMD.Service.Contract.Types.Trr.retrieveResponse1, ActivityResult<List<TransportResponse>>>()
                .ForMember(dest => dest.Result, opt => opt.MapFrom(src => src.retrieveResponse.list.response ?? new HIPS.SMD.Service.Contract.Types.Trd.TransportResponseType[0]))
                .ForMember(dest => dest.Status, opt => opt.UseValue(ActivityStatus.OK));

            // Relies on the RemoveResultType-to-TransportResponse map below to turn each removal
            // result into a TransportResponse.
            CreateMap<HIPS.SMD.Service.Contract.Types.Trr.removeResponse, ActivityResult<List<TransportResponse>>>()
                .ForMember(dest => dest.Result, opt => opt.MapFrom(src => src.removeResponse1))
                .ForMember(dest => dest.Status, opt => opt.UseValue(ActivityStatus.OK));

            // A removal result carries only the response id, and the removed response is marked
            // Outbound_Received. Other members are left to AutoMapper's default matching.
            CreateMap<RemoveResultType, TransportResponse>()
                .ForMember(dest => dest.ResponseIdentifier, opt => opt.MapFrom(src => src.responseId))
                .ForMember(dest => dest.TransportResponseStatusId, opt => opt.UseValue(TransportResponseStatus.Outbound_Received));


            // Every retrieved response is recorded as Outbound_Received, whatever its delivery
            // class. The response time is converted back to local time, mirroring the UTC
            // conversion on the outbound map.
            CreateMap<HIPS.SMD.Service.Contract.Types.Trd.TransportResponseType, TransportResponse>()
                .ForMember(dest => dest.TransportResponseStatusId, opt => opt.UseValue((int) TransportResponseStatus.Outbound_Received))
                .ForMember(dest => dest.Final, opt => opt.MapFrom(src => src.final))
                .ForMember(dest => dest.InvocationIdentifier, opt => opt.MapFrom(src => src.metadata.invocationId))
                .ForMember(dest => dest.ReceiverOrganisationUri, opt => opt.MapFrom(src => src.metadata.receiverOrganisation))
                .ForMember(dest => dest.SenderOrganisationUri, opt => opt.MapFrom(src => src.metadata.senderOrganisation))
                .ForMember(dest => dest.SourceOrganisationUri, opt => opt.MapFrom(src => src.metadata.sourceOrganisation))
                .ForMember(dest => dest.ResponseTime, opt => opt.MapFrom(src => src.metadata.transportResponseTime.ToLocalTime()))
                .ForMember(dest => dest.ResponseIdentifier, opt => opt.MapFrom(src => src.metadata.responseId))
                .ForMember(dest => dest.TransportResponseMetadatas, opt => opt.MapFrom(src => src.metadata.otherTransportMetadata))
                .ForMember(dest => dest.ResponseCode, opt => opt.MapFrom(src => src.deliveryResponse.responseCode))
                .ForMember(dest => dest.Message, opt => opt.MapFrom(src => src.deliveryResponse.message))
                .ForMember(dest => dest.DigestValue, opt => opt.MapFrom(src => (src.deliveryResponse.digestValue == null)? null : Convert.ToBase64String(src.deliveryResponse.digestValue)))

                .ForMember(dest => dest.TransportResponseClassId, 
                    opt => opt.MapFrom(src => (TransportResponseClass)(src.deliveryResponse.responseClass == DeliveryResponseClass.Error ? 
                                (int)TransportResponseClass.Error : (  src.deliveryResponse.responseClass == DeliveryResponseClass.Error? 
                                        (int)TransportResponseClass.Error : ( src.deliveryResponse.responseClass == DeliveryResponseClass.Error? 
                                            (int)TransportResponseClass.Error   : (src.deliveryResponse.responseClass == DeliveryResponseClass.Error? 
                                                (int)TransportResponseClass.Error : (int)TransportResponseClass.Success  
                                        )
                    )))));

             // The metadata value is turned into bytes according to its runtime type. A string is
             // UTF-8 encoded, so "abc" gives 0x61 0x62 0x63, and a byte array is passed through
             // unchanged. Any other object is replaced by the UTF-8 bytes of its type's full name,
             // so an int yields the bytes of "System.Int32" rather than its number.
             CreateMap<OtherTransportMetadataEntryType, TransportResponseMetadata>()
            .ForMember(dest => dest.MetadataType, opt => opt.MapFrom(src => src.metadataType))
            .ForMember(dest => dest.MetadataValue, opt => opt.MapFrom(src => (src.metadataValue is string)? System.Text.Encoding.UTF8.GetBytes((string)src.metadataValue) : ((src.metadataValue is byte[])? (byte[])src.metadataValue :  System.Text.Encoding.UTF8.GetBytes(src.metadataValue.GetType().FullName))));
        }
    }
}
