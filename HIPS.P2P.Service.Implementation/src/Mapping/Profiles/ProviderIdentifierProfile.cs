/*
 * Registers AutoMapper maps that convert provider identifiers, their types and statuses between
 * the domain model and the service contract DTOs in both directions, and turn search criteria into
 * domain identifier, address and alias objects. Outbound maps take Timestamp from
 * Context.TimestampResolver.Resolver and compute Type: some copy it, some rewrite its code from
 * the identifier value, some fix it to a constant. Inbound maps copy only Value, type and status,
 * and convert the nested type and status through the inbound type and status maps in this same
 * profile. Every map is registered when AutoMapper runs Configure, so it exists only once this
 * profile has been added to the mapper configuration.
 */
namespace HIPS.P2P.Service.Implementation.Mapping.Profiles
{
    using AutoMapper;
    using HIPS.P2P.Common.Model;

    /// <summary>
    /// Holds every provider identifier and search mapping in one profile, so adding this one
    /// profile to the configuration makes all of them available together.
    /// </summary>
    internal class ProviderIdentifierProfile : Profile
    {
        #region Public Properties

        /// <summary>
        /// Uses the runtime type name, so a subclass reports its own name rather than this class's
        /// name.
        /// </summary>
        public override string ProfileName
        {
            get
            {
                return GetType().Name;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Each CreateMap call below adds one source-to-destination map; members not listed are
        /// left to AutoMapper's same-name matching.
        /// </summary>
        protected override void Configure()
        {
            // Outbound individual identifier; Type is built by hand here instead of going through
            // the ProviderIdentifierType map further down.
            CreateMap<ProviderIndividualIdentifier, Contract.Common.DTO.ProviderIndividualIdentifier>()
                    .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(Context.TimestampResolver.Resolver)) 
                    .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.Value)) 
                    .ForMember(dest => dest.Status, opt => opt.MapFrom(s => s.ProviderIdentifierStatus))
                    .ForMember(
                        dest => dest.Type,
                        opt => opt.ResolveUsing(
                            (src) =>
                                {
                                    // Starts from the stored type code, so ProviderIdentifierType
                                    // must be non-null or this lambda throws.
                                    string typeCode = src.ProviderIdentifierType.Code; 

                                    // Contains is an ordinal, case-sensitive substring test
                                    // anywhere in Value; a null Value throws here. When it
                                    // matches, only the code becomes NHSDI and the description is
                                    // still the stored one.
                                    if (src.Value.Contains("urn:x-nhsd.au:pers:"))
                                    {
                                        typeCode = "NHSDI";
                                    }

                                    // Because the type DTO is created directly, its Timestamp is
                                    // not set by this map, unlike types mapped through the
                                    // ProviderIdentifierType map.
                                    return new Contract.Common.DTO.ProviderIdentifierType {
                                        Code = typeCode,
                                        Description = src.ProviderIdentifierType.Description};
                                }));

            // HPI-I records always get the fixed HPII code and HPI-I description, whatever type
            // the source carries.
            CreateMap<ProviderIndividualHpii, Contract.Common.DTO.ProviderIndividualIdentifier>()
                .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(Context.TimestampResolver.Resolver)) 
                .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.Value)) 
                .ForMember(dest => dest.Status, opt => opt.MapFrom(s => s.ProviderIdentifierStatus))
                .ForMember(dest => dest.Type, opt => opt.ResolveUsing(src => new Contract.Common.DTO.ProviderIdentifierType
                                                        { 
                                                         Code = "HPII",
                                                         Description = "HPI-I"
                                                        }));

            // HPI-O records always get the fixed HPIO code and HPI-O description, whatever type
            // the source carries.
            CreateMap<ProviderOrganisationHpio, Contract.Common.DTO.ProviderOrganisationIdentifier>()
                .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(Context.TimestampResolver.Resolver)) 
                .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.Value)) 
                .ForMember(dest => dest.Status, opt => opt.MapFrom(s => s.ProviderIdentifierStatus))
                .ForMember(dest => dest.Type, opt => opt.ResolveUsing(src => new Contract.Common.DTO.ProviderIdentifierType
                                                        {
                                                            Code = "HPIO",
                                                            Description = "HPI-O"
                                                        }));

            // Outbound organisation identifier; same pattern as the individual map, but the code
            // is replaced only when the organisation prefix is present.
            CreateMap<ProviderOrganisationIdentifier, Contract.Common.DTO.ProviderOrganisationIdentifier>()
                .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(Context.TimestampResolver.Resolver)) 
                .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.Value)) 
                .ForMember(dest => dest.Status, opt => opt.MapFrom(s => s.ProviderIdentifierStatus))
                .ForMember(
                        dest => dest.Type,
                        opt => opt.ResolveUsing(
                            (src) =>
                                {
                                    // Requires a non-null ProviderIdentifierType, as in the
                                    // individual map.
                                    string typeCode = src.ProviderIdentifierType.Code;

                                    // For example, a Value containing the organisation prefix
                                    // yields code NHSDO with the stored description; any other
                                    // value keeps the stored code.
                                    if (src.Value.Contains("urn:x-nhsd.au:org:"))
                                    {
                                        typeCode = "NHSDO";
                                    }

                                    return new Contract.Common.DTO.ProviderIdentifierType
                                               {
                                                   Code = typeCode,
                                                   Description = src.ProviderIdentifierType.Description
                                               };
                                }));

            // Link identifiers carry their type unchanged; Type is converted by the
            // ProviderIdentifierType map, so the type DTO gets its own timestamp.
            CreateMap<ProviderLinkIdentifier, Contract.Common.DTO.ProviderLinkIdentifier>()
                .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(Context.TimestampResolver.Resolver)) 
                .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.Value)) 
                .ForMember(dest => dest.Status, opt => opt.MapFrom(s => s.ProviderIdentifierStatus))
                .ForMember(dest => dest.Type, opt => opt.MapFrom(s => s.ProviderIdentifierType));

            // Location identifiers follow the same pass-through rule as link identifiers.
            CreateMap<ProviderLocationIdentifier, Contract.Common.DTO.ProviderLocationIdentifier>()
                .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(Context.TimestampResolver.Resolver))
                .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.Value)) 
                .ForMember(dest => dest.Status, opt => opt.MapFrom(s => s.ProviderIdentifierStatus))
                .ForMember(dest => dest.Type, opt => opt.MapFrom(s => s.ProviderIdentifierType)); 

            // Used by the link and location maps for their Type member; it is not used by the maps
            // that build Type by hand.
            CreateMap<ProviderIdentifierType, Contract.Common.DTO.ProviderIdentifierType>()
                .ForMember(dest => dest.Description, opt => opt.MapFrom(s => s.Description))
                .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(Context.TimestampResolver.Resolver))
                .ForMember(dest => dest.Code, opt => opt.MapFrom(s => s.Code));

            // Used by every outbound identifier map for its Status member.
            CreateMap<ProviderIdentifierStatus, Contract.Common.DTO.ProviderIdentifierStatus>()
                .ForMember(dest => dest.Code, opt => opt.MapFrom(s => s.Code))
                .ForMember(dest => dest.Description, opt => opt.MapFrom(s => s.Description))
                .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(Context.TimestampResolver.Resolver));

            // Inbound maps set no Timestamp; type and status are converted by the two inbound type
            // and status maps below.
            CreateMap<Contract.Common.DTO.ProviderIndividualIdentifier, ProviderIndividualIdentifier>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.Value))
                .ForMember(dest => dest.ProviderIdentifierType, opt => opt.MapFrom(s => s.Type))
                .ForMember(dest => dest.ProviderIdentifierStatus, opt => opt.MapFrom(s => s.Status));

            CreateMap<Contract.Common.DTO.ProviderOrganisationIdentifier, ProviderOrganisationIdentifier>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.Value))
                .ForMember(dest => dest.ProviderIdentifierType, opt => opt.MapFrom(s => s.Type))
                .ForMember(dest => dest.ProviderIdentifierStatus, opt => opt.MapFrom(s => s.Status));

            CreateMap<Contract.Common.DTO.ProviderLinkIdentifier, ProviderLinkIdentifier>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.Value))
                .ForMember(dest => dest.ProviderIdentifierType, opt => opt.MapFrom(s => s.Type))
                .ForMember(dest => dest.ProviderIdentifierStatus, opt => opt.MapFrom(s => s.Status));

            CreateMap<Contract.Common.DTO.ProviderLocationIdentifier, ProviderLocationIdentifier>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.Value))
                .ForMember(dest => dest.ProviderIdentifierType, opt => opt.MapFrom(s => s.Type))
                .ForMember(dest => dest.ProviderIdentifierStatus, opt => opt.MapFrom(s => s.Status));

            // Inbound type conversion shared by every inbound identifier map; only Code and
            // Description are listed.
            CreateMap<Contract.Common.DTO.ProviderIdentifierType, ProviderIdentifierType>()
                .ForMember(dest => dest.Code, opt => opt.MapFrom(s => s.Code))
                .ForMember(dest => dest.Description, opt => opt.MapFrom(s => s.Description));

            // Inbound status conversion shared by every inbound identifier map.
            CreateMap<Contract.Common.DTO.ProviderIdentifierStatus, ProviderIdentifierStatus>()
                .ForMember(dest => dest.Code, opt => opt.MapFrom(s => s.Code))
                .ForMember(dest => dest.Description, opt => opt.MapFrom(s => s.Description));

            // MapFrom(s => s) passes the whole search object on, so the type is built by the
            // ProviderIdentifierSearch to ProviderIdentifierType map below. The same holds for the
            // next three maps.
            CreateMap<Contract.Common.DTO.Search.ProviderIdentifierSearch, ProviderIndividualIdentifier>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.Value))
                .ForMember(dest => dest.ProviderIdentifierType, opt => opt.MapFrom(s => s));

            CreateMap<Contract.Common.DTO.Search.ProviderIdentifierSearch, ProviderLinkIdentifier>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.Value))
                .ForMember(dest => dest.ProviderIdentifierType, opt => opt.MapFrom(s => s));

            CreateMap<Contract.Common.DTO.Search.ProviderIdentifierSearch, ProviderLocationIdentifier>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.Value))
                .ForMember(dest => dest.ProviderIdentifierType, opt => opt.MapFrom(s => s));

            CreateMap<Contract.Common.DTO.Search.ProviderIdentifierSearch, ProviderOrganisationIdentifier>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.Value))
                .ForMember(dest => dest.ProviderIdentifierType, opt => opt.MapFrom(s => s));

            // Only Code is set explicitly, taken from TypeCode; any other members follow
            // AutoMapper's name matching.
            CreateMap<Contract.Common.DTO.Search.ProviderIdentifierSearch, ProviderIdentifierType>()
                .ForMember(dest => dest.Code, opt => opt.MapFrom(s => s.TypeCode));

            // Plain text search fields become ReferenceItem objects with just DisplayName set.
            // ContactPurpose instead carries the code in Code, and Suburb also carries Postcode in
            // SubCode.
            CreateMap<Contract.Common.DTO.Search.AddressSearch, ProviderLocationAddress>()
                .ForMember(dest => dest.AddressSiteName, opt => opt.MapFrom(s => s.AddressSiteName))
                .ForMember(dest => dest.LevelType, opt => opt.MapFrom(s => new ReferenceItem { DisplayName = s.LevelType }))
                .ForMember(dest => dest.LevelNumber, opt => opt.MapFrom(s => s.LevelNumber))
                .ForMember(dest => dest.StreetNumber, opt => opt.MapFrom(s => s.StreetNumber))
                .ForMember(dest => dest.LotNumber, opt => opt.MapFrom(s => s.LotNumber))
                .ForMember(dest => dest.StreetName, opt => opt.MapFrom(s => s.StreetName))
                .ForMember(dest => dest.StreetType, opt => opt.MapFrom(s => new ReferenceItem { DisplayName = s.StreetType }))
                .ForMember(dest => dest.StreetSuffix, opt => opt.MapFrom(s => new ReferenceItem { DisplayName = s.StreetSuffix }))
                .ForMember(dest => dest.PostalDeliveryType, opt => opt.MapFrom(s => new ReferenceItem { DisplayName = s.PostalDeliveryType }))
                .ForMember(dest => dest.PostalDeliveryNumber, opt => opt.MapFrom(s => s.PostalDeliveryNumber))
                .ForMember(dest => dest.UnstructuredAddressLine, opt => opt.MapFrom(s => s.UnstructuredAddressLine))
                .ForMember(dest => dest.FlatType, opt => opt.MapFrom(s => new ReferenceItem { DisplayName = s.FlatType }))
                .ForMember(dest => dest.State, opt => opt.MapFrom(s => new ReferenceItem { DisplayName = s.State }))
                .ForMember(dest => dest.ContactPurpose, opt => opt.MapFrom(s => new ReferenceItem { Code = s.ContactPurposeCode }))
                .ForMember(dest => dest.Suburb, opt => opt.MapFrom(s => new ReferenceItem { DisplayName = s.Suburb, SubCode = s.Postcode }))
                .ForMember(dest => dest.Latitude, opt => opt.MapFrom(s => s.Latitude))
                .ForMember(dest => dest.Longitude, opt => opt.MapFrom(s => s.Longitude));

            // An individual name search becomes an alias whose Value is the KnownAs name.
            CreateMap<Contract.Common.DTO.Search.IndividualNameSearch, ProviderIndividualAlias>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.KnownAs));
        }

        #endregion

        #region Internal Classes

        /// <summary>
        /// Computes a type code string from a contract identifier using the same prefix rule as the
        /// inline lambdas, but with the prefixes taken from HICommon.TeleManagement.
        /// </summary>
        internal class Resolver : ValueResolver<Contract.Common.DTO.ProviderIdentifier, string>
        {
            #region Protected Methods

            protected override string ResolveCore(Contract.Common.DTO.ProviderIdentifier source)
            {
                // The organisation prefix is tested first, so a value that contains both prefixes
                // resolves to NHSDO. A null Value throws here.
                if (source.Value.Contains(HICommon.TeleManagement.URN_PREFIX_AUSKEY_ORGANIZATION))
                {
                    return "NHSDO";
                }
                
                if (source.Value.Contains(HICommon.TeleManagement.URN_PREFIX_AUSKEY_INDIVIDUAL))
                {
                    return "NHSDI";
                }

                // When no prefix matches, this falls back to the DTO's own type code, which
                // requires Type to be non-null.
                return source.Type.Code;
            }

            #endregion
        }

        #endregion
    }
}
