/*
 * Defines AutoMapper maps between the provider link data model and the service contract DTOs, in
 * both directions. The outbound maps for change records and links flatten the linked location and
 * individual into single identifier values. Their identifier and address lists are turned into
 * DTOs by the element maps declared later in the same method.
 */
using System;
using System.Collections.Generic;
using AutoMapper;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Extensions;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.DTO.Search;
using HIPS.P2P.Service.Implementation.Mapping.Context;
using HIPS.P2P.Service.Implementation.Utility;

namespace HIPS.P2P.Service.Implementation.Mapping.Profiles
{
    internal class ProviderLinkProfile : Profile
    {
        public override string ProfileName
        {
            // Reports the runtime type name, so a subclass would register under its own name.
            get { return GetType().Name; }
        }

        protected override void Configure()
        {
            // Location and individual IDs come from the loaded ProviderLink navigation chain,
            // taking the NHSDS identifier for the location and the NHSDI identifier for the
            // individual.
            CreateMap<Common.Model.Change, LinkChange>()
                .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(TimestampResolver.Resolver))
                .ForMember(dest => dest.ChangeType, opt => opt.MapFrom(src => src.ChangeType))
                .ForMember(dest => dest.LocationId, opt => opt.MapFrom(src => src.ProviderLink.ProviderLocation.IdentifierOfType(NationalProviderIdentifierType.NHSDS).Value))
                .ForMember(dest => dest.IndividualId, opt => opt.MapFrom(src => src.ProviderLink.ProviderIndividual.IdentifierOfType(NationalProviderIdentifierType.NHSDI).Value))
                .ForMember(dest => dest.Identifiers, opt => opt.MapFrom(src => src.ProviderLink.ProviderLinkIdentifiers))
                .ForMember(dest => dest.Addresses, opt => opt.MapFrom(src => src.ProviderLink.ProviderLocation.ProviderLocationAddresses))
                ;


            // Unlike the change map, this one handles a link whose location or individual is not
            // loaded.
            CreateMap<Common.Model.ProviderLink, ProviderLink>()
                .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(TimestampResolver.Resolver))
                .ForMember(dest => dest.LinkIdentifiers, opt => opt.MapFrom(src => src.ProviderLinkIdentifiers))
                .ForMember(dest => dest.LocationId, opt => opt.MapFrom(src => src.ProviderLocation == null ? 
                    src.ProviderLocationId.ToIdentifierUri(Common.Entity.Location) : 
                    src.ProviderLocation.IdentifierOfType(NationalProviderIdentifierType.NHSDS).Value))
                .ForMember(dest => dest.IndividualId, opt => opt.MapFrom(src => src.ProviderIndividual == null ?  
                    src.ProviderIndividualId.ToIdentifierUri(Common.Entity.Individual):
                    src.ProviderIndividual.IdentifierOfType(NationalProviderIdentifierType.NHSDI).Value));

            // Flattens the state and suburb lookups to their display names, and takes the postcode
            // from the suburb's SubCode.
            CreateMap<Common.Model.ProviderLocationAddress, Address>()
                .ForMember(dest => dest.State, opt => opt.MapFrom(src => src.State.DisplayName))
                .ForMember(dest => dest.Suburb, opt => opt.MapFrom(src => src.Suburb.DisplayName))
                .ForMember(dest => dest.Postcode, opt => opt.MapFrom(src => src.Suburb.SubCode));

            CreateMap<Common.Model.ProviderLinkIdentifier, ProviderLinkIdentifier>()
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => src.ProviderIdentifierStatus))
                .ForMember(dest => dest.Type, opt => opt.MapFrom(src => src.ProviderIdentifierType))
                .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.Value));

            // The inbound maps rename the identifier list. The search map wraps its single
            // LinkIdentifier in a one-element list.
            CreateMap<ProviderLink, Common.Model.ProviderLink>()
                .ForMember(dest => dest.ProviderLinkIdentifiers, opt => opt.MapFrom(src=>src.LinkIdentifiers));

            // **START OF SEARCH**
            CreateMap<ProviderLinkSearch, Common.Model.ProviderLink>()
                .ForMember(dest => dest.ProviderLinkIdentifiers, opt => opt.MapFrom(src => new List<ProviderIdentifierSearch> { src.LinkIdentifier }));
        }
    }
}
