using AutoMapper;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Pcehr.Message;
using SchemaCdaDocumentDetails = HIPS.CommonSchemas.Cda.CdaDocumentDetails;
using SchemaPatientParticipationStatus = HIPS.ConsentSchemas.PatientParticipationStatus;

namespace HIPS.AppServer.ServiceHost.Mapping.Profiles
{
    /// <summary>
    /// Maps the results of the PCEHR business operations to the responses of the PCEHR service
    /// contract (version 2).
    /// </summary>
    internal class PcehrProfile : Profile
    {
        /// <summary>
        /// The profile is named after its own type.
        /// </summary>
        public override string ProfileName
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// A document built for upload carries its outcome in its Status; a participation status
        /// comes back only when it was worked out, so its response is a success.
        /// </summary>
        protected override void Configure()
        {
            CreateMap<SchemaCdaDocumentDetails, HIPS.ServiceContracts.Common.DTO.CdaDocumentDetails>();

            CreateMap<SchemaCdaDocumentDetails, UploadDischargeSummaryLevel1AResponse>()
                .ForMember(dest => dest.Data, opt => opt.MapFrom(src => src))
                .ForMember(dest => dest.Status, opt => opt.ResolveUsing(src => src.Status == null ? ResponseStatus.Success : ObjectMapper.Map<ResponseStatus>(src.Status)))
                .ForMember(dest => dest.Messages, opt => opt.ResolveUsing(src => MessageProfile.MessagesOf(src.Status)));

            CreateMap<SchemaPatientParticipationStatus, HIPS.ServiceContracts.Common.DTO.PatientParticipationStatus>();

            CreateMap<SchemaPatientParticipationStatus, RefreshPatientParticipationStatusResponse>()
                .ForMember(dest => dest.Data, opt => opt.MapFrom(src => src))
                .ForMember(dest => dest.Status, opt => opt.UseValue(ResponseStatus.Success));
        }
    }
}
