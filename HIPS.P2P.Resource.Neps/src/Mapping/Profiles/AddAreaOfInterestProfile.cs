/*
 * Configures AutoMapper to turn a domain AreaOfInterest into an AddAreaOfInterestRequest, and the
 * service's reply into an ActivityResult wrapping a NepsSubscriptionChangeSet. The response map
 * fills Result through the change-set map and Status through SubscriptionProfile.MapStatus.
 */
using AutoMapper;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Resource.Neps.Contract;
using HIPS.P2P.Resource.Neps.Contract.Subscription;

namespace HIPS.P2P.Resource.Neps.Mapping.Profiles
{
    internal class AddAreaOfInterestProfile : Profile
    {
        public override string ProfileName
        {
            get
            {
                return GetType().Name;
            }
        }

        protected override void Configure()
        {
            // subscriptionSystemId is not read from the area but computed by
            // SubscriptionContextResolver, and no aoiIdentifier is set here.
            CreateMap<AreaOfInterest, AddAreaOfInterestRequest>()
                .ForMember(dest => dest.subscriptionSystemId, opt => opt.ResolveUsing<SubscriptionContextResolver>())
                .ForMember(dest => dest.aoiName, opt => opt.MapFrom(src => src.Description))
                .ForMember(dest => dest.geographicals, opt => opt.MapFrom(src => src.AreaOfInterestGeographicalAreas))
                .ForMember(dest => dest.services, opt => opt.MapFrom(src => src.AreaOfInterestServices))
                .ForMember(dest => dest.identifiers, opt => opt.MapFrom(src => src.AreaOfInterestProviderIdentifiers));

            // mapping responses
            CreateMap<serviceMessages, ActivityResult<NepsSubscriptionChangeSet>>()
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.serviceMessage))
                .ForMember(dest => dest.Status, 
                            opt => opt.MapFrom(src => SubscriptionProfile.MapStatus(src)));

            // Result maps from the whole response through the change-set map below, while Status
            // comes from the same serviceMessages block that supplies Messages.
            CreateMap<AddAreaOfInterestResponse, ActivityResult<NepsSubscriptionChangeSet>>()
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.serviceMessages.serviceMessage))
                .ForMember(dest => dest.Result, opt => opt.MapFrom(src => src))
                .ForMember(dest => dest.Status, opt => 
                opt.MapFrom(src => SubscriptionProfile.MapStatus(src.serviceMessages)));

            // Only added members are carried across, so other change-set members keep their
            // defaults.
            CreateMap<AddAreaOfInterestResponse, NepsSubscriptionChangeSet>()
                .ForMember(dest => dest.AddedMembers, opt => opt.MapFrom(src => src.addedMembers));
        }
    }
}
