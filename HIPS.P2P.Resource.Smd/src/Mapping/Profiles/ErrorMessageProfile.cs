/*
 * Converts a retrieved SMD error response into an ActivityResult whose Result lists one
 * SmdLogEntry per returned error message. The top map feeds the errorMessage array to the
 * ErrorMessageType map, which AutoMapper applies to each element. That map hands its transport and
 * sealed-message metadata to the maps below by source and destination type. The sealed-message map
 * reuses its own source to build a MessagePayload, and that payload's serviceCategory string goes
 * through the string-to-PayloadScheme map. Status, direction and state IDs are fixed values rather
 * than read from the response, and related objects that only have URIs in the source are set to
 * null.
 */
using System.Collections.Generic;
using AutoMapper;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Model;
using HIPS.SMD.Service.Contract.Types.Error;

using retrieveErrorResponse = HIPS.SMD.Service.Contract.Types.Error.retrieveResponse1;
using Error = HIPS.SMD.Service.Contract.Types.Error;
namespace HIPS.P2P.Resource.Smd.Mapping.Profiles
{
    /// <summary>
    /// Holds every map for the error-retrieval response; the maps take effect once the profile is
    /// added to an AutoMapper configuration.
    /// </summary>
    class ErrorMessageProfile : Profile
    {
        /// <summary>
        /// Reports the runtime type name, so a subclass would appear under its own name.
        /// </summary>
        public override string ProfileName
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// Nested members find their maps by source and destination type pair.
        /// </summary>
        protected override void Configure()
        {
            // A missing errorMessage array is replaced by an empty one, so Result is an empty
            // list, not null. Status is always OK, even when the list holds entries, because
            // each entry records a delivery failure rather than a failed retrieval.
            CreateMap<retrieveErrorResponse, ActivityResult<List<SmdLogEntry>>>()
                .ForMember(dest => dest.Result, opt => opt.MapFrom(src => src.retrieveResponse.errorMessage ?? new ErrorMessageType[0]))
                .ForMember(dest => dest.Status, opt => opt.UseValue(ActivityStatus.OK));

            // The four certificate members flatten the nested clientCertificateDetails object into
            // flat SmdLogEntry fields. SealedMessageMetadata and TransportResponseMetadata are not
            // copied directly; they are converted by the two metadata maps below.
            CreateMap<Error.ErrorMessageType, SmdLogEntry>()
                .ForMember(dest => dest.ClientCertificateIssuerName, opt => opt.MapFrom(src => src.clientCertificateDetails.issuerName))
                .ForMember(dest => dest.ClientCertificateSerialNumber, opt => opt.MapFrom(src => src.clientCertificateDetails.serialNumber))
                .ForMember(dest => dest.ClientCertificateSubject, opt => opt.MapFrom(src => src.clientCertificateDetails.subject))
                .ForMember(dest => dest.ClientCertificateSubjectKeyIdentifier, opt => opt.MapFrom(src => src.clientCertificateDetails.subjectKeyIdentifier))
                .ForMember(dest => dest.EndpointIpAddress, opt => opt.MapFrom(src => src.endpointIpAddress))
                .ForMember(dest => dest.ErrorMessage, opt => opt.MapFrom(src => src.errorMessage))
                .ForMember(dest => dest.ErrorTime, opt => opt.MapFrom(src => src.errorTime))
                .ForMember(dest => dest.SealedMessageMetadata, opt => opt.MapFrom(src => src.sealedMessageMetadata))
                .ForMember(dest => dest.TransportResponseMetadata, opt => opt.MapFrom(src => src.transportResponseMetadata));

            // TransportResponseStatusId is always Outbound_Received, whatever the source holds.
            // Only the organisation URIs are copied; the ReceiverOrganisation and
            // SenderOrganisation objects are explicitly set to null.
            CreateMap<Error.TransportResponseMetadataType, TransportResponse>()
                .ForMember(dest => dest.TransportResponseStatusId, opt => opt.UseValue((int)Common.TransportResponseStatus.Outbound_Received))
                .ForMember(dest => dest.InvocationIdentifier, opt => opt.MapFrom(src => src.invocationId))
                .ForMember(dest => dest.SourceOrganisationUri, opt => opt.MapFrom(src => src.sourceOrganisation))
                .ForMember(dest => dest.SenderOrganisationUri, opt => opt.MapFrom(src => src.senderOrganisation))
                .ForMember(dest => dest.ReceiverOrganisationUri, opt => opt.MapFrom(src => src.receiverOrganisation))
                .ForMember(dest => dest.ResponseIdentifier, opt => opt.MapFrom(src => src.responseId))
                .ForMember(dest => dest.ResponseTime, opt => opt.MapFrom(src => src.transportResponseTime))
                .ForMember(dest => dest.ReceiverOrganisation, opt => opt.UseValue((object)null))
                .ForMember(dest => dest.SenderOrganisation, opt => opt.UseValue((object)null));

            // Every entry gets direction Inbound and status Inbound_Failed, because the metadata
            // comes from an error report. MessagePayload is mapped from the whole source object
            // through the map that follows.
            CreateMap<Error.SealedMessageMetadataType, SealedMessage>()
                .ForMember(dest => dest.MessageDirectionId, opt => opt.UseValue((int)Common.MessageDirection.Inbound))
                .ForMember(dest => dest.MessageStatusId, opt => opt.UseValue((int)Common.MessageStatus.Inbound_Failed))
                .ForMember(dest => dest.MessagePayload, opt => opt.MapFrom(src => src))
                .ForMember(dest => dest.InvocationIdentifier, opt => opt.MapFrom(src => src.invocationId))
                .ForMember(dest => dest.CreationTime, opt => opt.MapFrom(src => src.creationTime))
                .ForMember(dest => dest.ExpiryTime, opt => opt.MapFrom(src => src.expiryTime));
            // The same metadata type supplies the payload's addressing URIs. serviceCategory
            // becomes a PayloadScheme through the string map below, and the four individual and
            // organisation objects are nulled.
            CreateMap<Error.SealedMessageMetadataType, MessagePayload>()
                .ForMember(dest => dest.SenderOrganisationUri, opt => opt.MapFrom(src => src.senderOrganisation))
                .ForMember(dest => dest.ReceiverOrganisationUri, opt => opt.MapFrom(src => src.receiverOrganisation))
                .ForMember(dest => dest.SenderIndividualUri, opt => opt.MapFrom(src => src.senderIndividual))
                .ForMember(dest => dest.ReceiverIndividualUri, opt => opt.MapFrom(src => src.receiverIndividual))
                .ForMember(dest => dest.PayloadScheme, opt => opt.MapFrom(src => src.serviceCategory))
                .ForMember(dest => dest.SenderIndividual, opt => opt.UseValue((object)null))
                .ForMember(dest => dest.SenderOrganisation, opt => opt.UseValue((object)null))
                .ForMember(dest => dest.ReceiverIndividual, opt => opt.UseValue((object)null))
                .ForMember(dest => dest.ReceiverOrganisation, opt => opt.UseValue((object)null));

            // The string is copied as is, so a serviceCategory of S yields a PayloadScheme whose
            // QualifiedIdentifier is S.
            CreateMap<string, PayloadScheme>()
                .ForMember(dest => dest.QualifiedIdentifier, opt => opt.MapFrom(src => src));
        }
    }
}
