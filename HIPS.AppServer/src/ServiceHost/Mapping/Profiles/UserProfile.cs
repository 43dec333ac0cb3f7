using AutoMapper;
using HIPS.CommonSchemas;
using HIPS.ServiceContracts.Common.DTO.UserIdentity;

namespace HIPS.AppServer.ServiceHost.Mapping.Profiles
{
    /// <summary>
    /// Maps the user of a request to the HIPS user details. Each user kind gets a fixed role, so
    /// callers never set Role themselves; a map from the abstract UserBase finds the map of the
    /// concrete kind by the runtime type of the user.
    /// </summary>
    internal class UserProfile : Profile
    {
        /// <summary>
        /// The profile is named after its own type.
        /// </summary>
        public override string ProfileName
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// A user's name is "given family", trimmed; a responsible user carries one ready name.
        /// </summary>
        protected override void Configure()
        {
            CreateMap<LocalUser, UserDetails>()
                .ForMember(dest => dest.Role, opt => opt.UseValue(UserRole.Local))
                .ForMember(dest => dest.Domain, opt => opt.MapFrom(src => src.Domain))
                .ForMember(dest => dest.Login, opt => opt.MapFrom(src => src.Login))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => string.Format("{0} {1}", src.GivenNames, src.FamilyName).Trim()));

            CreateMap<ProviderUser, UserDetails>()
                .ForMember(dest => dest.Role, opt => opt.UseValue(UserRole.Provider))
                .ForMember(dest => dest.HpiI, opt => opt.MapFrom(src => src.HpiI))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => string.Format("{0} {1}", src.GivenNames, src.FamilyName).Trim()));

            CreateMap<ResponsibleUser, UserDetails>()
                .ForMember(dest => dest.Role, opt => opt.UseValue(UserRole.AuthorisedEmployee))
                .ForMember(dest => dest.AuthorisedEmployeeUserId, opt => opt.MapFrom(src => src.Identifier))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Name));
        }
    }
}
