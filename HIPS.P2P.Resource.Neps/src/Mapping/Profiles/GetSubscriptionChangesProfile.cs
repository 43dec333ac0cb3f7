/*
 * Defines the AutoMapper maps for the outcome of a get-subscription-changes call, as three
 * independent maps. A FaultException or a serviceMessages block each become an ActivityResult of
 * NepsSubscriptionChangeSet, filling only its Messages and Status. A
 * GetSubscriptionChangesResponse becomes the change set itself: the added, changed and removed
 * member lists are copied, and the nested changeMetadata fields are flattened into top-level
 * properties. Status for service messages comes from SubscriptionProfile.MapStatus, so a change
 * there also changes this mapping.
 */
using System.Linq;
using AutoMapper;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Resource.Neps.Contract;
using HIPS.P2P.Resource.Neps.Contract.Subscription;

namespace HIPS.P2P.Resource.Neps.Mapping.Profiles
{
    /// <summary>
    /// Adding this profile to an AutoMapper configuration makes AutoMapper call Configure, which
    /// registers the maps; the maps do not depend on the order they are created in.
    /// </summary>
    public class GetSubscriptionChangesProfile : Profile
    {
        /// <summary>
        /// Uses the runtime type name, so each profile class gets its own name, and a subclass
        /// would report its own name.
        /// </summary>
        public override string ProfileName { get { return GetType().Name; } }

        /// <summary>
        /// A fault is always reported as Error and wrapped as the sole message, while
        /// service messages take their status from SubscriptionProfile.MapStatus, so both mapping
        /// paths stay consistent with the subscription calls.
        /// </summary>
        protected override void Configure()
        {
            // from fault
            CreateMap<System.ServiceModel.FaultException, ActivityResult<NepsSubscriptionChangeSet>>()
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => new[] { src }))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => ActivityStatus.Error));

            // from serviceMessages
            CreateMap<serviceMessages, ActivityResult<NepsSubscriptionChangeSet>>()
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.serviceMessage))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => SubscriptionProfile.MapStatus(src)));

            // data mapping to subscriptionChangeSet
            CreateMap<GetSubscriptionChangesResponse, NepsSubscriptionChangeSet>()
                .ForMember(dest => dest.AddedMembers, opt => opt.MapFrom(src => src.addedMembers))
                .ForMember(dest => dest.ChangedMembers, opt => opt.MapFrom(src => src.changedMembers))
                .ForMember(dest => dest.RemovedMembers, opt => opt.MapFrom(src => src.removedMembers))
                .ForMember(dest => dest.SessionId, opt => opt.MapFrom(src => src.changeMetadata.sessionId))
                .ForMember(dest => dest.EndMember, opt => opt.MapFrom(src => src.changeMetadata.endMember))
                .ForMember(dest => dest.StartMember, opt => opt.MapFrom(src => src.changeMetadata.startMember))
                .ForMember(dest => dest.TimeStamp, opt => opt.MapFrom(src => src.changeMetadata.timestamp))
                .ForMember(dest => dest.TotalMembers, opt => opt.MapFrom(src => src.changeMetadata.totalMemberChanges));
        }


    }
}
