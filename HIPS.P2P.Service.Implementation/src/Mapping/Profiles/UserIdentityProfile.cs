/*
 * Configures mappings from the imported user types to their common-model counterparts. Because the
 * base map includes the three derived maps, a source held as UserBase is mapped with the map for
 * its runtime subtype.
 */
using AutoMapper;
using HIPS.P2P.Service.Contract.Common.DTO.UserIdentity;
using HIPS.P2P.Business.Service;

namespace HIPS.P2P.Service.Implementation.Mapping.Profiles
{
    internal class UserIdentityProfile : Profile
    {
        public override string ProfileName
        {
            get { return this.GetType().Name; }
        }

        protected override void Configure()
        {
            CreateMap<UserBase, HIPS.P2P.Common.Model.UserIdentity.UserBase>()
                .Include<LocalUser, HIPS.P2P.Common.Model.UserIdentity.LocalUser>()
                .Include<ProviderUser, HIPS.P2P.Common.Model.UserIdentity.ProviderUser>()
                .Include<ResponsibleUser, HIPS.P2P.Common.Model.UserIdentity.ResponsibleUser>();

            CreateMap<LocalUser, HIPS.P2P.Common.Model.UserIdentity.LocalUser>();
            CreateMap<ProviderUser, HIPS.P2P.Common.Model.UserIdentity.ProviderUser>();
            // Each mapping creates a new SettingService and starts from its default responsible
            // user as the destination; the source's members are then mapped onto that object.
            CreateMap<ResponsibleUser, HIPS.P2P.Common.Model.UserIdentity.ResponsibleUser>()
                .ConstructUsing(ctx => new SettingService().GetDefaultResponsibleUser());
        }
    }
}
