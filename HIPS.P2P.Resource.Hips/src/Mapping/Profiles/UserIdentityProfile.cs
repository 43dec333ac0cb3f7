/*
 * Maps the three common user identity types (local, provider and responsible users) to the
 * UserDetails schema and to the service contract user DTOs. Each UserDetails map sets Role to a
 * constant that matches the source type and fills the identifying field for that role. The DTO
 * maps have no member configuration and rely on name matching. A map to the base UserBase type is
 * redirected to the concrete DTO for that source.
 */
namespace HIPS.P2P.Resource.Hips.Mapping.Profiles
{
    using AutoMapper;

    using HIPS.P2P.Common.Model.UserIdentity;

    using SC_CommonSchemas = HIPS.CommonSchemas;
    using SC_ServiceContracts = HIPS.ServiceContracts;

    internal class UserIdentityProfile : Profile
    {
        public override string ProfileName
        {
            get
            {
                return this.GetType().Name;
            }
        }

        protected override void Configure()
        {
            // Name is built as "given family" and then trimmed, so a given name of "Ann" with a
            // null family name gives "Ann" rather than "Ann ", and both empty gives "".
            this.CreateMap<LocalUser, SC_CommonSchemas.UserDetails>()
                .ForMember(
                    dest => dest.Role,
                    opt => opt.UseValue(SC_CommonSchemas.UserRole.Local))
                .ForMember(
                    dest => dest.Domain,
                    opt => opt.MapFrom(s => s.Domain))
                 .ForMember(
                    dest => dest.Login,
                    opt => opt.MapFrom(s => s.Login))
                .ForMember(
                    dest => dest.Name,
                    opt => opt.MapFrom(s => string.Format("{0} {1}", s.GivenNames, s.FamilyName).Trim()));

            this.CreateMap<ProviderUser, SC_CommonSchemas.UserDetails>()
                .ForMember(
                    dest => dest.Role,
                    opt => opt.UseValue(SC_CommonSchemas.UserRole.Provider))
                .ForMember(
                    dest => dest.HpiI,
                    opt => opt.MapFrom(s => s.HpiI))
                .ForMember(
                    dest => dest.Name,
                    opt => opt.MapFrom(s => string.Format("{0} {1}", s.GivenNames, s.FamilyName).Trim()));

            // Unlike the other two maps, Name is copied as it stands rather than composed, and
            // Identifier goes into AuthorisedEmployeeUserId.
            this.CreateMap<ResponsibleUser, SC_CommonSchemas.UserDetails>()
                .ForMember(
                    dest => dest.Role,
                    opt => opt.UseValue(SC_CommonSchemas.UserRole.AuthorisedEmployee))
                .ForMember(
                    dest => dest.AuthorisedEmployeeUserId,
                    opt => opt.MapFrom(s => s.Identifier))
                .ForMember(
                    dest => dest.Name,
                    opt => opt.MapFrom(s => s.Name));

            // As makes a request for UserBase use the concrete map on the next line, so each
            // redirect needs that concrete map defined as well.
            this.CreateMap<LocalUser, SC_ServiceContracts.Common.DTO.UserIdentity.UserBase>().As<SC_ServiceContracts.Common.DTO.UserIdentity.LocalUser>();
            this.CreateMap<LocalUser, SC_ServiceContracts.Common.DTO.UserIdentity.LocalUser>();

            this.CreateMap<ProviderUser, SC_ServiceContracts.Common.DTO.UserIdentity.UserBase>().As<SC_ServiceContracts.Common.DTO.UserIdentity.ProviderUser>();
            this.CreateMap<ProviderUser, SC_ServiceContracts.Common.DTO.UserIdentity.ProviderUser>();

            this.CreateMap<ResponsibleUser, SC_ServiceContracts.Common.DTO.UserIdentity.UserBase>().As<SC_ServiceContracts.Common.DTO.UserIdentity.ResponsibleUser>();
            this.CreateMap<ResponsibleUser, SC_ServiceContracts.Common.DTO.UserIdentity.ResponsibleUser>();
        }
    }
}
