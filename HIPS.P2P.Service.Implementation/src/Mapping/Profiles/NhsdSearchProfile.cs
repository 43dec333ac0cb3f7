namespace HIPS.P2P.Service.Implementation.Mapping.Profiles {
    using AutoMapper;

    using HIPS.P2P.Common.Model;
    using HIPS.P2P.Service.Contract.Common;
    using HIPS.P2P.Service.Contract.Common.DTO;
    using HIPS.P2P.Service.Contract.Common.DTO.Search;
    using SearchResult = HIPS.P2P.Common.Model.SearchResult;

    internal class NhsdSearchProfile : Profile
    {

        public override string ProfileName => GetType().Name;

        protected override void Configure()
        {
            this.CreateMap<HIPS.P2P.Service.Contract.Directory.Subscription.Message.FindIndividualsRequest, NepsIndividualCriteria>()
                .ForMember(dest => dest.Address, opt => opt.MapFrom(src => src.Address))
                .ForMember(dest => dest.FirstNamePattern, opt => opt.MapFrom(src => src.FirstNamePattern))
                .ForMember(dest => dest.LastNamePattern, opt => opt.MapFrom(src => src.LastNamePattern))
                .ForMember(dest => dest.Identifier, opt => opt.MapFrom(src => src.Identifier))
                .ForMember(dest => dest.Occupation, opt => opt.MapFrom(src => src.Occupation))
                .ForMember(dest => dest.ProximityRadius, opt => opt.MapFrom(src => src.ProximityRadius));

            this.CreateMap<ActivityResult<SearchResult>, HIPS.P2P.Service.Contract.Directory.Subscription.Message.FindIndividualsResponse>()
                .ForMember(dest => dest.Data, opt => opt.MapFrom(src => src.Result))
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.Messages))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => src.Status == Common.ActivityStatus.OK ? ResponseStatus.OK : ResponseStatus.Warning));

            this.CreateMap<HIPS.P2P.Service.Contract.Directory.Subscription.Message.FindOrganisationsRequest, NepsOrganisationCriteria>()
                .ForMember(dest => dest.NamePattern, opt => opt.MapFrom(src => src.NamePattern))
                .ForMember(dest => dest.Address, opt => opt.MapFrom(src => src.Address))
                .ForMember(dest => dest.Identifier, opt => opt.MapFrom(src => src.Identifier))
                .ForMember(dest => dest.Classification, opt => opt.MapFrom(src => src.Classification))
                .ForMember(dest => dest.ProximityRadius, opt => opt.MapFrom(src => src.ProximityRadius));

            this.CreateMap<ActivityResult<SearchResult>, HIPS.P2P.Service.Contract.Directory.Subscription.Message.FindOrganisationsResponse>()
                .ForMember(dest => dest.Data, opt => opt.MapFrom(src => src.Result))
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.Messages))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => src.Status == Common.ActivityStatus.OK ? ResponseStatus.OK : ResponseStatus.Warning));
        }

    }
}
