/*
 * Registers AutoMapper maps that turn directory domain models into contract DTOs, plus a few
 * reverse maps from contract search and DTO types into models. Most model-to-DTO maps fill
 * Timestamp through the shared TimestampResolver.Resolver, and all other members map by
 * AutoMapper's name convention. The change-list map groups one flat list of changes into per-kind
 * lists. The search-result map passes each collection through explicitly, so AutoMapper converts
 * each element with whatever map the configuration holds for its type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using HIPS.P2P.Common.Extensions;
using HIPS.P2P.Service.Implementation.Mapping.Context;

namespace HIPS.P2P.Service.Implementation.Mapping.Profiles
{
    /// <summary>
    /// Mapping Profile for directory operations
    /// </summary>
    internal class DirectoryProfile : Profile
    {
        /// <summary>
        /// Specifies profile name
        /// </summary>
        public override string ProfileName
        {
            // GetType() returns the runtime type, so this instance reports "DirectoryProfile", and
            // a derived profile would report its own class name instead.
            get { return GetType().Name; }
        }

        /// <summary>
        /// Initializes the profile
        /// </summary>
        protected override void Configure()
        {
            // Common
            CreateMap<P2P.Common.Model.PayloadScheme, Contract.Common.DTO.PayloadScheme>()
                .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(TimestampResolver.Resolver));

            // As with PayloadScheme, only Timestamp is custom; members with matching names are
            // copied by convention.
            CreateMap<P2P.Common.Model.DocumentType, Contract.Common.DTO.DocumentType>()
                .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(TimestampResolver.Resolver));

            // The same Timestamp rule applies; any other member must share a name with a source
            // member or be left unmapped.
            CreateMap<P2P.Common.Model.PayloadPackaging, Contract.Common.DTO.PayloadPackaging>()
                .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(TimestampResolver.Resolver));

            // DTO mapping

            CreateMap<P2P.Common.Model.Delegate, Contract.Common.DTO.Delegate>()
                .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(TimestampResolver.Resolver));

            // This map goes from model to DTO; the opposite direction is a separate
            // convention-only map further down.
            CreateMap<P2P.Common.Model.Intermediary, Contract.Common.DTO.Intermediary>()
                .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(TimestampResolver.Resolver));

            // ServiceInterface follows the same pattern: Timestamp comes from the resolver and
            // everything else is matched by name.
            CreateMap<P2P.Common.Model.ServiceInterface, Contract.Common.DTO.ServiceInterface>()
                .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(TimestampResolver.Resolver));

            // OrganisationId takes the value of the provider organisation's identifier of type NHSDO;
            // the mapping fails if ProviderOrganisation is null or the identifier lookup returns
            // null.
            CreateMap<P2P.Common.Model.InteractionRecord, Contract.Common.DTO.InteractionRecord>()
                .ForMember(dest => dest.OrganisationId,
                           opt =>
                           opt.MapFrom(
                               src => src.ProviderOrganisation.IdentifierOfType(P2P.Common.NationalProviderIdentifierType.NHSDO).Value))
                .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(TimestampResolver.Resolver))
                .ForMember(dest => dest.PayloadEncryptionCertificate, opt => opt.MapFrom(src => src.Certificate));

            // ConvertUsing replaces the whole object with its id cast to the enum. A C# enum cast
            // does not check the value, so an id with no matching member still yields an unnamed
            // enum value, for example (ChangeType)9.
            CreateMap<P2P.Common.Model.ChangeType, Contract.Common.ChangeType>()
                .ConvertUsing(a => (Contract.Common.ChangeType)a.ChangeTypeId);

            // Description is mapped by hand because its name differs from the destination's
            // DisplayName.
            CreateMap<P2P.Common.Model.Sex, Contract.Common.DTO.Sex>()
                .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(TimestampResolver.Resolver))
                .ForMember(dest => dest.DisplayName, opt => opt.MapFrom(src => src.Description));

            // Timestamp is the latest DateModified in the list, and Max throws on an empty list if
            // DateModified is not nullable. A change goes into every list whose reference is set,
            // so a change with both a link and a location appears twice, and one with none appears
            // in no list. Organisation changes are selected by ProviderOrganisationId rather than
            // by a navigation object.
            CreateMap<List<P2P.Common.Model.Change>, Contract.Common.DTO.ChangeList>()
                .ForMember(dest => dest.Timestamp, opt => opt.MapFrom(src => src.Max(a => a.DateModified)))
                .ForMember(dest => dest.IndividualChanges, opt => opt.MapFrom(src => src.Where(a => a.ProviderIndividual != null)))
                .ForMember(dest => dest.LinkChanges, opt => opt.MapFrom(src => src.Where(a => a.ProviderLink != null)))
                .ForMember(dest => dest.LocationChanges, opt => opt.MapFrom(src => src.Where(a => a.ProviderLocation != null)))
                .ForMember(dest => dest.OrganisationChanges, opt => opt.MapFrom(src => src.Where(a => a.ProviderOrganisationId != null)));

            // search entities to DTO's
            CreateMap<P2P.Common.Model.SearchResult, Contract.Common.DTO.SearchResult>()
                .ForMember(dest => dest.DocumentChannelPreferences,
                           opt => opt.MapFrom(src => src.DocumentChannelPreferences))
                .ForMember(dest => dest.Individuals, opt => opt.MapFrom(src => src.Individuals))
                .ForMember(dest => dest.InteractionRecords, opt => opt.MapFrom(src => src.InteractionRecords))
                .ForMember(dest => dest.Links, opt => opt.MapFrom(src => src.Links))
                .ForMember(dest => dest.Organisations, opt => opt.MapFrom(src => src.Organisations))
                .ForMember(dest => dest.Locations, opt => opt.MapFrom(src => src.Locations));

            // These reverse maps have no custom member rules; every member is copied by name only.
            CreateMap<Contract.Common.DTO.Intermediary, P2P.Common.Model.Intermediary>();
            // Sex is mapped back by name only, so DisplayName is not copied into Description.
            CreateMap<Contract.Common.DTO.Sex, P2P.Common.Model.Sex>();

            // Constructing conversion between Contact
            CreateMap<Contract.Common.DTO.Search.ElectronicContactSearch, P2P.Common.Model.ProviderIndividualContact>()
                .ForMember(dest => dest.ContactPurpose, opt => opt.MapFrom(src => new P2P.Common.Model.ReferenceItem { Code = src.ContactPurposeCode }))
                .ForMember(dest => dest.ContactType, opt => opt.MapFrom(src => new P2P.Common.Model.ReferenceItem { Code = src.ContactTypeCode }));

            // As in the individual-contact map, each code is wrapped in a new ReferenceItem that
            // has only Code set and leaves its other fields at their defaults. Value is also
            // mapped explicitly here.
            CreateMap<Contract.Common.DTO.Search.ElectronicContactSearch, P2P.Common.Model.ProviderLocationContact>()
                .ForMember(dest => dest.ContactPurpose, opt => opt.MapFrom(src => new P2P.Common.Model.ReferenceItem { Code = src.ContactPurposeCode }))
                .ForMember(dest => dest.ContactType, opt => opt.MapFrom(src => new P2P.Common.Model.ReferenceItem { Code = src.ContactTypeCode }))
                .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.Value));
            
            // default mapping between Entity types
            CreateMap<Contract.Common.Entity, P2P.Common.Entity>();
        }
    }
}
