namespace HIPS.P2P.Service.Implementation.Mapping.Profiles
{
    using System.Collections.Generic;
    using System.Linq;

    using AutoMapper;

    using Model = HIPS.P2P.Common.Model;
    using Dto = HIPS.P2P.Service.Contract.Common.DTO;
    using ReferenceSet = HIPS.P2P.Common.ReferenceSet;

    /// <summary>
    /// Mapping Profile for subscription areas of interest
    /// </summary>
    internal class AreaOfInterestProfile : Profile
    {
        /// <summary>
        /// Specifies profile name
        /// </summary>
        public override string ProfileName
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// Initializes the profile
        /// </summary>
        protected override void Configure()
        {
            // The request carries reference items by their identifying values only: a state by
            // code, a suburb by display name and postcode (sub code), an occupation or
            // classification by URI, code and display name, and an extra member's identifier type
            // by code. The business service resolves each to the stored item.
            CreateMap<Dto.AreaOfInterest, Model.AreaOfInterest>()
                .ForMember(dest => dest.AreaOfInterestGeographicalAreas, opt => opt.MapFrom(src => (src.Areas ?? new List<Dto.GeographicalArea>())
                    .Select(a => new Model.AreaOfInterestGeographicalArea
                    {
                        State = a.State == null ? null : new Model.ReferenceItem { Code = a.State },
                        Suburb = a.Suburb == null ? null : new Model.ReferenceItem { DisplayName = a.Suburb, SubCode = a.Postcode }
                    }).ToList()))
                .ForMember(dest => dest.AreaOfInterestServices, opt => opt.MapFrom(src =>
                    (src.Occupations ?? new List<Dto.IndividualOccupation>()).Select(o => new Model.AreaOfInterestService
                    {
                        Service = new Model.ReferenceItem { Uri = o.URI, Code = o.Code, DisplayName = o.DisplayName }
                    }).Concat((src.Classifications ?? new List<Dto.LocationClassification>()).Select(c => new Model.AreaOfInterestService
                    {
                        Service = new Model.ReferenceItem { Uri = c.URI, Code = c.Code, DisplayName = c.DisplayName }
                    })).ToList()))
                .ForMember(dest => dest.AreaOfInterestProviderIdentifiers, opt => opt.MapFrom(src => (src.ExtraMembers ?? new List<Dto.Search.ProviderIdentifierSearch>())
                    .Select(m => new Model.AreaOfInterestProviderIdentifier
                    {
                        Value = m.Value,
                        ProviderIdentifierType = new Model.ProviderIdentifierType { Code = m.TypeCode }
                    }).ToList()));

            // Services from the individual type, specialisation and specialty sets are
            // occupations; services from any other set are location classifications.
            CreateMap<Model.AreaOfInterest, Dto.AreaOfInterest>()
                .ForMember(dest => dest.Areas, opt => opt.MapFrom(src => src.AreaOfInterestGeographicalAreas
                    .Select(a => new Dto.GeographicalArea
                    {
                        State = a.State == null ? null : a.State.Code,
                        Suburb = a.Suburb == null ? null : a.Suburb.DisplayName,
                        Postcode = a.Suburb == null ? null : a.Suburb.SubCode
                    }).ToList()))
                .ForMember(dest => dest.Occupations, opt => opt.MapFrom(src => src.AreaOfInterestServices
                    .Where(s => IsOccupation(s.Service))
                    .Select(s => new Dto.IndividualOccupation { URI = s.Service.Uri, Code = s.Service.Code, DisplayName = s.Service.DisplayName }).ToList()))
                .ForMember(dest => dest.Classifications, opt => opt.MapFrom(src => src.AreaOfInterestServices
                    .Where(s => !IsOccupation(s.Service))
                    .Select(s => new Dto.LocationClassification { URI = s.Service.Uri, Code = s.Service.Code, DisplayName = s.Service.DisplayName }).ToList()))
                .ForMember(dest => dest.ExtraMembers, opt => opt.MapFrom(src => src.AreaOfInterestProviderIdentifiers
                    .Select(i => new Dto.Search.ProviderIdentifierSearch { Value = i.Value, TypeCode = i.ProviderIdentifierType == null ? null : i.ProviderIdentifierType.Code }).ToList()));
        }

        /// <summary>
        /// Tells whether a service reference item belongs to one of the provider individual sets.
        /// </summary>
        private static bool IsOccupation(Model.ReferenceItem service)
        {
            return service.ReferenceSetId == (int)ReferenceSet.ProviderIndividualType
                || service.ReferenceSetId == (int)ReferenceSet.ProviderIndividualSpecialisation
                || service.ReferenceSetId == (int)ReferenceSet.ProviderIndividualSpecialty;
        }
    }
}
