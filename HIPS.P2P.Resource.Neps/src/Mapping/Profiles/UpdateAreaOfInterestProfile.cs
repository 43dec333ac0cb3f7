/*
 * Configures AutoMapper for updating an existing area of interest, following the add flow but also
 * sending the area's Code as its identifier. The request map fills subscriptionSystemId through
 * SubscriptionContextResolver. The response maps build an ActivityResult whose Result comes from
 * the change-set map and whose Status comes from SubscriptionProfile.MapStatus.
 */
using AutoMapper;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Resource.Neps.Contract;
using HIPS.P2P.Resource.Neps.Contract.Subscription;

namespace HIPS.P2P.Resource.Neps.Mapping.Profiles
{
    internal class UpdateAreaOfInterestProfile : Profile
    {
        /// <summary>
        /// Returns the runtime class name, so each profile registers under its own distinct name.
        /// </summary>
        public override string ProfileName
        {
            get
            {
                return GetType().Name;
            }
        }

        protected override void Configure()
        {
            // aoiIdentifier comes from Code and selects the area to change, a member the add map
            // does not set.
            CreateMap<AreaOfInterest, UpdateAreaOfInterestRequest>()
                .ForMember(dest => dest.subscriptionSystemId, opt => opt.ResolveUsing<SubscriptionContextResolver>())
                .ForMember(dest => dest.aoiIdentifier, opt => opt.MapFrom(src => src.Code))
                .ForMember(dest => dest.aoiName, opt => opt.MapFrom(src => src.Description))
                .ForMember(dest => dest.geographicals, opt => opt.MapFrom(src => src.AreaOfInterestGeographicalAreas))
                .ForMember(dest => dest.services, opt => opt.MapFrom(src => src.AreaOfInterestServices))
                .ForMember(dest => dest.identifiers, opt => opt.MapFrom(src => src.AreaOfInterestProviderIdentifiers));

            // mapping responses
            CreateMap<serviceMessages, ActivityResult<NepsSubscriptionChangeSet>>()
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.serviceMessage))
                .ForMember(dest => dest.Status, 
                            opt => opt.MapFrom(src => SubscriptionProfile.MapStatus(src)));

            // Result is mapped from the whole response, which AutoMapper routes through the
            // UpdateAreaOfInterestResponse to NepsSubscriptionChangeSet map below.
            CreateMap<UpdateAreaOfInterestResponse, ActivityResult<NepsSubscriptionChangeSet>>()
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.serviceMessages.serviceMessage))
                .ForMember(dest => dest.Result, opt => opt.MapFrom(src => src))
                .ForMember(dest => dest.Status,
                            opt => opt.MapFrom(src => SubscriptionProfile.MapStatus(src.serviceMessages)));

            // Unlike the add result, this change set records both the members added and the
            // members removed by the update.
            CreateMap<UpdateAreaOfInterestResponse, NepsSubscriptionChangeSet>()
                .ForMember(dest => dest.AddedMembers, opt => opt.MapFrom(src => src.addedMembers))
                .ForMember(dest => dest.RemovedMembers, opt => opt.MapFrom(src => src.removedMembers));
        }
    }
}
