namespace HIPS.P2P.Service.Implementation.Mapping.Profiles
{
    using AutoMapper;

    /// <summary>
    /// Mapping Profile for reference data operations
    /// </summary>
    internal class ReferenceDataProfile : Profile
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
            // Every member of a reference item is copied by name.
            CreateMap<P2P.Common.Model.ReferenceItem, Contract.Common.DTO.ReferenceItem>();

            // The profile version comes from the reference profile loaded with the set; a set
            // listed without its profile has no profile version.
            CreateMap<P2P.Common.Model.ReferenceSet, Contract.Common.DTO.ReferenceSet>()
                .ForMember(dest => dest.ProfileVersion, opt => opt.MapFrom(src => src.ReferenceProfile == null ? null : src.ReferenceProfile.Version));
        }
    }
}
