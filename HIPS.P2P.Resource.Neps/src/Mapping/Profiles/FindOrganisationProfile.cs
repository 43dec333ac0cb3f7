/*
 * Converts NEPS organisation search criteria into a find-provider-organisations request, and
 * converts the service's reply back into an activity result holding provider organisations. On the
 * response side, the top-level map takes its messages from the nested service messages. It takes
 * its status from those same messages through LookupProfile.MapStatus. Its result list is built by
 * the per-organisation map, which flattens each record's nested details.
 */
#region

using System.Collections.Generic;
using AutoMapper;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Resource.Neps.Contract;
using HIPS.P2P.Resource.Neps.Contract.Lookup;
using ActivityStatus = HIPS.P2P.Common.ActivityStatus;

#endregion

namespace HIPS.P2P.Resource.Neps.Mapping.Profiles
{
    internal class FindOrganisationProfile : Profile
    {
        /// <summary>
        /// Uses the runtime type name, so a subclass would register under its own name.
        /// </summary>
        public override string ProfileName
        {
            get { return GetType().Name; }
        }

        protected override void Configure()
        {
            // Process request
            CreateMap<NepsOrganisationCriteria, FindProviderOrganisationsRequest>()
                .ForMember(dest => dest.identifier, opt => opt.MapFrom(src => src.Identifier))
                .ForMember(dest => dest.name, opt => opt.MapFrom(src => src.NamePattern))
                .ForMember(dest => dest.serviceAddress, opt => opt.MapFrom(src => src.Address))
                .ForMember(dest => dest.taxonomyParam, opt => opt.MapFrom(src => src.Classification))
                .ForMember(dest => dest.proximityData, opt => opt.MapFrom(src => src.ProximityRadius));

            // Process response
            CreateMap<serviceMessages, ActivityResult<List<ProviderOrganisation>>>()
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.serviceMessage))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => LookupProfile.MapStatus(src)));
            // Filling Result depends on the findProviderOrganisationDto map below, which
            // AutoMapper applies to each element to build the list.
            CreateMap<FindProviderOrganisationsResponse, ActivityResult<List<ProviderOrganisation>>>()
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.serviceMessages.serviceMessage))
                .ForMember(dest => dest.Result, opt => opt.MapFrom(src => src.findProviderOrganisationDtos))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => LookupProfile.MapStatus(src.serviceMessages)));
            // Legal name, description and names come from the nested providerOrganisationDetails
            // object, while locations and identifiers come straight from the record.
            CreateMap<findProviderOrganisationDto, ProviderOrganisation>()
                .ForMember(dest => dest.LegalName, opt => opt.MapFrom(src => src.providerOrganisationDetails.legalName))
                .ForMember(dest => dest.OrganisationDescription, opt => opt.MapFrom(src => src.providerOrganisationDetails.organisationDescription))
                .ForMember(dest => dest.ProviderLocations, opt => opt.MapFrom(src => src.organisationServices))
                .ForMember(dest => dest.ProviderOrganisationIdentifiers, opt => opt.MapFrom(src => src.identifiers))
                .ForMember(dest => dest.ProviderOrganisationNames, opt => opt.MapFrom(src => src.providerOrganisationDetails.organisationName));
        }
    }
}
