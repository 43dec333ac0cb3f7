/*
 * AutoMapper configuration that turns a NEPS get-provider-individual response into an
 * ActivityResult<ProviderIndividual>. The response map copies the service messages, derives the
 * status from them through LookupProfile.MapStatus, and fills Result through the
 * providerIndividual map, which flattens the individual's detail block onto the result.
 */
using System.Linq;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Resource.Neps.Contract;
using HIPS.P2P.Resource.Neps.Contract.Lookup;

namespace HIPS.P2P.Resource.Neps.Mapping.Profiles
{
    internal class GetIndividualProfile : global::AutoMapper.Profile
    {
        /// <summary>
        /// Returns the runtime class name, so a subclass would report its own name.
        /// </summary>
        public override string ProfileName
        {
            get { return GetType().Name; }
        }

        protected override void Configure()
        {
            // This map sets no Result, so Result keeps its default.
            CreateMap<serviceMessages, ActivityResult<ProviderIndividual>>()
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.serviceMessage))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => LookupProfile.MapStatus(src)));

            // Messages and Status both read the same serviceMessages block.
            CreateMap<GetProviderIndividualResponse, ActivityResult<ProviderIndividual>>()
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.serviceMessages.serviceMessage))
                .ForMember(dest => dest.Result, opt => opt.MapFrom(src => src.providerIndividual))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => LookupProfile.MapStatus(src.serviceMessages)));

            CreateMap<providerIndividual, ProviderIndividual>()
                .ForMember(dest => dest.ProviderIndividualNames, opt => opt.MapFrom(src => src.providerIndividualDetails.individualName))
                .ForMember(dest => dest.FamilyName, opt => opt.MapFrom(src => src.providerIndividualDetails.lastName))
                .ForMember(dest => dest.GivenName, opt => opt.MapFrom(src => src.providerIndividualDetails.givenName))
                .ForMember(dest => dest.MiddleName, opt => opt.MapFrom(src => src.providerIndividualDetails.middleName))
                .ForMember(dest => dest.Title, opt => opt.MapFrom(src => src.providerIndividualDetails.title))
                .ForMember(dest => dest.ProviderLinks, opt => opt.MapFrom(src => src.orgServiceInfos))
                .ForMember(dest => dest.ProviderIndividualHpiis, opt => opt.MapFrom(src => src.identifiers.Where(i => i.identifierValue.StartsWith("http://ns.electronichealth.net.au/id/hi/hpii/1.0"))))
                .ForMember(dest => dest.ProviderIndividualIdentifiers, opt => opt.MapFrom(src => src.identifiers.Where(i => !i.identifierValue.StartsWith("http://ns.electronichealth.net.au/id/hi/hpii/1.0"))))
                .ForMember(dest => dest.ProviderIndividualContacts, opt => opt.MapFrom(src => src.contactDetails))
                .ForMember(dest => dest.ProviderOccupations, opt => opt.MapFrom(src => src.individualOccupation))
                .ForMember(dest => dest.ProviderStatusId, opt => opt.MapFrom(src => LookupProfile.MapProviderStatus(src.providerIndividualDetails.individualStatus)))
                .ForMember(dest => dest.Sex, opt => opt.MapFrom(src => src.providerIndividualDetails.gender));
        }
    }
}
