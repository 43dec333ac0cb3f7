/*
 * Converts an HPI-I query response into the common ProviderIndividualHpii model through an
 * AutoMapper profile. The number, family name and registration id are copied across, the given
 * names are flattened into one string, and the status becomes a ProviderIdentifierStatus built by
 * two extension methods on the response's HpiiStatus.
 */
namespace HIPS.P2P.Resource.Hips.Mapping.Profiles
{
    using AutoMapper;

    using HIPS.P2P.Common.Model;
    using HIPS.P2P.Resource.Hips.Utility;

    using BusinessComponents = HIPS.HpiiSchemas;

    internal class HpiiProfile : Profile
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
            this.CreateMap<BusinessComponents.HpiiQueryResponse, ProviderIndividualHpii>()
                .ForMember(
                    dest => dest.Value,
                    opt => opt.MapFrom(s => s.HpiiNumber))
                .ForMember(
                    dest => dest.FamilyName,
                    opt => opt.MapFrom(s => s.FamilyName))
                .ForMember(
                    dest => dest.GivenNames,
                    opt => opt.MapFrom(s => s.GivenName == null ? null : string.Join(" ", s.GivenName)))
                .ForMember(
                    dest => dest.AHPRA,
                    opt => opt.MapFrom(s => s.RegistrationId))
                .ForMember(
                    dest => dest.ProviderIdentifierStatus,
                    opt => opt.ResolveUsing(s => new ProviderIdentifierStatus
                    {
                        Code = s.HpiiStatus.ToProviderIdentifierStatusCode(),
                        Description = s.HpiiStatus.ToProviderIdentifierStatusDescription()
                    }));
        }
    }
}
