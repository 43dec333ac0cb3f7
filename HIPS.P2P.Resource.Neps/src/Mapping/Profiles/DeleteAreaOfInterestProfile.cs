/*
 * Registers the AutoMapper maps for deleting an area of interest. The outgoing request is built
 * from an AreaOfInterest, and either the service response or a fault's serviceMessages is turned
 * into an ActivityResult. The request map needs a Subscription passed as the mapping context,
 * which SubscriptionContextResolver reads.
 */
using AutoMapper;

using HIPS.P2P.Common.Model;
using HIPS.P2P.Resource.Neps.Contract;
using HIPS.P2P.Resource.Neps.Contract.Subscription;

namespace HIPS.P2P.Resource.Neps.Mapping.Profiles
{
    internal class DeleteAreaOfInterestProfile : Profile
    {
        public override string ProfileName
        {
            // Uses the runtime class name as the profile name.
            get { return GetType().Name; }
        }

        protected override void Configure()
        {
            CreateMap<AreaOfInterest, DeleteAreaOfInterestRequest>()
                .ForMember(dest => dest.subscriptionSystemId, opt => opt.ResolveUsing<SubscriptionContextResolver>())
                .ForMember(dest => dest.aoiIdentifier, opt => opt.MapFrom(src => src.Code));


            CreateMap<serviceMessages, ActivityResult<NepsSubscriptionChangeSet>>()
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.serviceMessage))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => SubscriptionProfile.MapStatus(src)));

            CreateMap<DeleteAreaOfInterestResponse, ActivityResult<NepsSubscriptionChangeSet>>()
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.serviceMessages.serviceMessage))
                .ForMember(dest => dest.Result, opt => opt.MapFrom(src => src))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => SubscriptionProfile.MapStatus(src.serviceMessages)));

            CreateMap<DeleteAreaOfInterestResponse, NepsSubscriptionChangeSet>()
                .ForMember(dest => dest.RemovedMembers, opt => opt.MapFrom(src => src.identifiers));


        }
    }

}
