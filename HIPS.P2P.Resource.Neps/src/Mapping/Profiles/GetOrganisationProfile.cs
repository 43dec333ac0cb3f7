/*
 * Sets up AutoMapper maps that turn a provider-organisation lookup response into an ActivityResult
 * carrying a ProviderOrganisation. The response map builds Messages and Status with LookupProfile
 * helpers and passes providerOrganisation to the organisation map. That map relies on the
 * document-channel, channel-type, carrier and proprietary-value maps below to convert its nested
 * collections. A separate map builds a result from service messages alone.
 */
using AutoMapper;
using System.Linq;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Resource.Neps.Mapping.Profiles
{
    internal class GetOrganisationProfile : Profile
    {
        /// <summary>
        /// Returns the runtime type name, so a subclass would report its own name rather than
        /// GetOrganisationProfile.
        /// </summary>
        public override string ProfileName
        {
            get { return GetType().Name; }
        }

        protected override void Configure()
        {
            // Status comes from the same service messages that fill Messages, via
            // LookupProfile.MapStatus.
            CreateMap<Contract.serviceMessages,ActivityResult<ProviderOrganisation>>()
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.serviceMessage))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => LookupProfile.MapStatus(src)));


            // Messages merges the service messages with the informational message, while Status is
            // computed from the service messages only.
            CreateMap<Contract.Lookup.GetProviderOrganisationResponse,ActivityResult<ProviderOrganisation>>()
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => LookupProfile.Combine(src.serviceMessages,src.informationalMessage)))
                .ForMember(dest => dest.Result, opt => opt.MapFrom(src => src.providerOrganisation))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => LookupProfile.MapStatus(src.serviceMessages)));

            CreateMap<Contract.Lookup.providerOrganisation, ProviderOrganisation>()
                .ForMember(dest => dest.LegalName, opt => opt.MapFrom(src => src.providerOrganisationDetails.legalName))
                .ForMember(dest => dest.OrganisationDescription, opt => opt.MapFrom(src => src.providerOrganisationDetails.organisationDescription))
                .ForMember(dest => dest.ProviderLocations, opt => opt.MapFrom(src => src.organisationServices))             
                .ForMember(dest => dest.ProviderOrganisationHpios, opt => opt.MapFrom(src => src.identifiers.Where(i => i.identifierValue.StartsWith("http://ns.electronichealth.net.au/id/hi/hpio/1.0"))))
                .ForMember(dest => dest.ProviderOrganisationIdentifiers, opt => opt.MapFrom(src => src.identifiers.Where(i => !i.identifierValue.StartsWith("http://ns.electronichealth.net.au/id/hi/hpio/1.0"))))
                .ForMember(dest => dest.ProviderOrganisationNames, opt => opt.MapFrom(src => src.providerOrganisationDetails.organisationName))
                .ForMember(dest => dest.DocumentChannels, opt => opt.MapFrom(src => src.documentChannelPreferences))
                .ForMember(dest => dest.IsInSubscription, opt => opt.MapFrom(src => src.orgStatus == Contract.Lookup.StatusTypeEnum.ACTIVE));

                
            CreateMap<Contract.Lookup.documentChannelPreference, DocumentChannel>()
                .ForMember(dest => dest.DocumentChannelPreferenceIdentifier, opt => opt.MapFrom(src => (int)src.documentChannelPreferenceId))   
                .ForMember(dest => dest.ChannelTypes, opt => opt.MapFrom(src => src.documentType.channelTypes))
                .ForMember(dest => dest.DocumentType, opt => opt.MapFrom(src => src.documentType.documentTypeUri));

            CreateMap<Contract.Lookup.channelCarrier, ChannelCarrier>()
                .ForMember(dest => dest.ChannelCarrierReferenceItem, opt => opt.MapFrom(src => src.channelCarrierUri))                
                .ForMember(dest => dest.Preference, opt => opt.MapFrom(src => long.Parse(src.preference)))
                .ForMember(dest => dest.ChannelCarrierProprietaryValues, opt => opt.MapFrom(src => src.proprietaryValues));

            CreateMap<Contract.Lookup.channelType, ChannelType>()
                .ForMember(dest => dest.ChannelCarriers, opt => opt.MapFrom(src => src.channelCarriers))
                .ForMember(dest => dest.ProprietaryValues, opt => opt.MapFrom(src => src.proprietaryValues))
                .ForMember(dest => dest.Preference, opt => opt.MapFrom(src=>long.Parse(src.preference)))
                .ForMember(dest => dest.ChannelTypeReferenceItem, opt => opt.MapFrom(src => src.channelTypeUri))
                .ForMember(dest => dest.DocumentFormat, opt => opt.MapFrom(src => src.documentFormatUri));

            // Only the identifier name is copied into the new ReferenceItem; its other properties
            // keep their defaults.
            CreateMap<Contract.Lookup.proprietaryValue, ProprietaryValue>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom(src=>src.identifier.identifierValue))
                .ForMember(dest => dest.ReferenceItem, opt => opt.MapFrom(src => new ReferenceItem {Name = src.identifier.identifierName}));

            // This has the same shape as the ProprietaryValue map, but targets the type used by
            // ChannelCarrier.ChannelCarrierProprietaryValues, so carrier values get their own map.
            CreateMap<Contract.Lookup.proprietaryValue, ChannelCarrierProprietaryValue>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.identifier.identifierValue))
                .ForMember(dest => dest.ReferenceItem, opt => opt.MapFrom(src => new ReferenceItem { Name = src.identifier.identifierName }));
        }
    }
}
