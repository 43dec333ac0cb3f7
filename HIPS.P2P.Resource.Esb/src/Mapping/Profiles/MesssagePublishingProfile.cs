/*
 * Defines the AutoMapper maps that turn the common model's sealed message, message content,
 * transport response with its metadata, and message payload into the service contract DTOs used
 * when publishing. ObjectMapper finds this profile by reflection and calls Configure while
 * building its shared configuration. Members not named in a ForMember call are matched by name.
 */
using AutoMapper;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Service.Contract.Common.DTO;

namespace HIPS.P2P.Resource.Esb.Mapping.Profiles
{
	class MesssagePublishingProfile : Profile
	{
		/// <summary>
		/// Returns the class name, so the profile is registered as "MesssagePublishingProfile".
		/// </summary>
		public override string ProfileName
		{
			get { return GetType().Name; }
		}

		/// <summary>
		/// Several destination names differ from their source: Timestamp comes from DateModified,
		/// ResponseClass and ResponseStatus come from the id fields, and OtherTransportMetadata
		/// comes from the metadata collection, with each element converted by the
		/// TransportResponseMetadata map.
		/// </summary>
		protected override void Configure()
		{
			//// SealedMessage Mapping
			CreateMap<HIPS.P2P.Common.Model.SealedMessage, HIPS.P2P.Service.Contract.Common.DTO.SealedMessage>()
					.ForMember(dest => dest.Timestamp, opt => opt.MapFrom(src => src.DateModified))
					.ForMember(dest => dest.MessageTimestamp, opt => opt.MapFrom(src => src.CreationTime))
					.ForMember(dest => dest.SubjectOfCare, opt => opt.MapFrom(src => src.MessagePayload));

			//// Message Content Mapping
			CreateMap<MessageContent, BinaryMessageContent>();

			//// TransportResponse Mapping
			CreateMap<HIPS.P2P.Common.Model.TransportResponse, HIPS.P2P.Service.Contract.Common.DTO.TransportResponse>()
				.ForMember(d => d.DigestValue, o => o.MapFrom(s => s.DigestValue))
				.ForMember(d => d.Final, o => o.MapFrom(s => s.Final))
				.ForMember(d => d.Message, o => o.MapFrom(s => s.Message))
				.ForMember(d => d.OtherTransportMetadata, o => o.MapFrom(s => s.TransportResponseMetadatas))
				.ForMember(d => d.ResponseClass, o => o.MapFrom(s => s.TransportResponseClassId))
				.ForMember(d => d.ResponseCode, o => o.MapFrom(s => s.ResponseCode))
				.ForMember(d => d.ResponseIdentifier, o => o.MapFrom(s => s.ResponseIdentifier))
				.ForMember(d => d.ResponseStatus, o => o.MapFrom(s => s.TransportResponseStatusId))
				.ForMember(d => d.ResponseTime, o => o.MapFrom(s => s.ResponseTime))
				.ForMember(d => d.Timestamp, o => o.MapFrom(s => s.DateModified));

			//// TransportResponseMetadata Mapping
			CreateMap<TransportResponseMetadata, OtherTransportMetadata>()
				.ForMember(d => d.Timestamp, o => o.MapFrom(s => s.DateModified));

			// Sex is flattened to its Code, so the DTO carries only that value.
			CreateMap<MessagePayload, HIPS.P2P.Service.Contract.Common.DTO.ConsumerIdentity>()
				.ForMember(d => d.DateOfBirth, o => o.MapFrom(s => s.DateOfBirth))
				.ForMember(d => d.FamilyName, o => o.MapFrom(s => s.FamilyName))
				.ForMember(d => d.GivenNames, o => o.MapFrom(s => s.GivenNames))
				.ForMember(d => d.Ihi, o => o.MapFrom(s => s.Ihi))
				.ForMember(d => d.Sex, o => o.MapFrom(s => s.Sex.Code));
		}
	}
}
