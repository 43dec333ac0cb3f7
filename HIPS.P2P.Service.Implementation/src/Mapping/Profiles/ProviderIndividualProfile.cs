/*
 * Registers AutoMapper maps between the provider-individual domain entities and the contract DTOs
 * in both directions. Outbound maps flatten an individual and its related HPII records,
 * identifiers, aliases, occupations and contacts into nested DTOs, and most DTO timestamps come
 * from the shared TimestampResolver. Inbound maps turn a contract or search DTO back into
 * entities, sending identifiers whose type code is "HPII" to the HPII collection and all others to
 * the general identifier collection. The nested resolver turns a URI string into an identifier,
 * using a ProviderIdentifierMappingContext placed in the mapping options' Items when one is
 * supplied.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Linq.Expressions;

using AutoMapper;

using HIPS.P2P.Common;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Extensions;

using HIPS.P2P.Service.Implementation.Mapping.Context;

using CommonDto = HIPS.P2P.Service.Contract.Common.DTO;
using SearchDto = HIPS.P2P.Service.Contract.Common.DTO.Search;

namespace HIPS.P2P.Service.Implementation.Mapping.Profiles
{
    /// <summary>
    /// provider individual profile
    /// </summary>
    internal class ProviderIndividualProfile : AutoMapper.Profile
    {
        /// <summary>
        /// Reports the runtime type's name, so a subclass of this profile is named after itself.
        /// </summary>
        public override string ProfileName
        {
            get { return this.GetType().Name; }
        }

        /// <summary>
        /// AutoMapper calls this once when the profile is added to a configuration; maps that map a
        /// member from another type rely on the map for that pair being registered here as well.
        /// </summary>
        protected override void Configure()
        {
            // Every HPII-derived member calls SingleOrDefault, so an individual with two or more
            // HPII records makes this mapping throw. CurrentName is built from the whole entity
            // through the ProviderIndividual-to-IndividualName map. RegisteredName is built from
            // the HPII record through the map below.
            CreateMap<ProviderIndividual, CommonDto.ValidatedHpii>()
                .ForMember(dest => dest.Identifiers, opt => opt.MapFrom(s => s.ProviderIndividualIdentifiers))
                .ForMember(dest => dest.CurrentName, opt => opt.MapFrom(s => s))
                .ForMember(dest => dest.RegisteredAhpra, opt => opt.MapFrom(s => s.ProviderIndividualHpiis.SingleOrDefault().AHPRA))
                .ForMember(dest => dest.RegisteredName, opt => opt.MapFrom(s => s.ProviderIndividualHpiis.SingleOrDefault()))
                .ForMember(dest => dest.Value, opt => opt.MapFrom(s => s.ProviderIndividualHpiis.SingleOrDefault().Value))
                .ForMember(dest => dest.DateLastValidated, opt => opt.MapFrom(s => s.ProviderIndividualHpiis.SingleOrDefault().DateLastValidated))
                ;

            // The HPII record carries the registered name, and its GivenNames property becomes the
            // DTO's single GivenName.
            CreateMap<ProviderIndividualHpii, CommonDto.IndividualName>()
                .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(Context.TimestampResolver.Resolver))
                .ForMember(dest => dest.FamilyName, opt => opt.MapFrom(s => s.FamilyName))
                .ForMember(dest => dest.GivenName, opt => opt.MapFrom(s => s.GivenNames))
                ;

            CreateMap<ProviderIndividual, CommonDto.IndividualName>()
                .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(Context.TimestampResolver.Resolver))
                .ForMember(dest => dest.FamilyName, opt => opt.MapFrom(s => s.FamilyName))
                .ForMember(dest => dest.GivenName, opt => opt.MapFrom(s => s.GivenName))
                .ForMember(dest => dest.Title, opt => opt.MapFrom(s => s.Title))
                .ForMember(dest => dest.MiddleName, opt => opt.MapFrom(s => s.MiddleName))
                ;

            // Code, display name and URI are read from the linked Occupation reference item, not
            // from the ProviderOccupation row.
            CreateMap<ProviderOccupation, CommonDto.IndividualOccupation>()
                .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(Context.TimestampResolver.Resolver))
                .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.Occupation.Code))
                .ForMember(dest => dest.DisplayName, opt => opt.MapFrom(src => src.Occupation.DisplayName))
                .ForMember(dest => dest.URI, opt => opt.MapFrom(src => src.Occupation.Uri));

            // Apart from the timestamp, members are filled by AutoMapper's name matching.
            CreateMap<ProviderIndividualContact, CommonDto.ElectronicContact>()
                .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(Context.TimestampResolver.Resolver));

            // Everything except ChangeType is taken from the changed individual, and each nested
            // member goes through its own map in this profile. IndividualId is the value of the
            // individual's NHSDI identifier, found with IdentifierOfType.
            CreateMap<Change, CommonDto.IndividualChange>()
                .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(Context.TimestampResolver.Resolver))
                .ForMember(dest => dest.ChangeType, opt => opt.MapFrom(src => src.ChangeType))
                .ForMember(dest => dest.Identifiers, opt => opt.MapFrom(src => src.ProviderIndividual.ProviderIndividualIdentifiers))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.ProviderIndividual))
                .ForMember(dest => dest.Aliases, opt => opt.MapFrom(src => src.ProviderIndividual.ProviderIndividualNames))
                .ForMember(dest => dest.Services, opt => opt.MapFrom(src => src.ProviderIndividual.ProviderOccupations))
                .ForMember(dest => dest.Contacts, opt => opt.MapFrom(src => src.ProviderIndividual.ProviderIndividualContacts))
                .ForMember(dest => dest.Sex, opt => opt.MapFrom(src => src.ProviderIndividual.Sex))
                .ForMember(dest => dest.DateOfBirth, opt => opt.MapFrom(src => src.ProviderIndividual.DateOfBirth))
                .ForMember(dest => dest.IndividualId, opt => opt.MapFrom(src => src.ProviderIndividual.IdentifierOfType(NationalProviderIdentifierType.NHSDI).Value));

            // Identifiers merges plain identifiers and HPII records into one sequence of objects,
            // so AutoMapper picks each element's map by its runtime type. Union also drops any
            // element that Equals an earlier one.
            CreateMap<ProviderIndividual, CommonDto.ProviderIndividual>()
                .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(Context.TimestampResolver.Resolver))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src))
                .ForMember(dest => dest.Aliases, opt => opt.MapFrom(src => src.ProviderIndividualNames))
                .ForMember(dest => dest.Contacts, opt => opt.MapFrom(src => src.ProviderIndividualContacts))
                .ForMember(dest => dest.Occupations, opt => opt.MapFrom(src => src.ProviderOccupations))
                .ForMember(dest => dest.Identifiers, opt => opt.MapFrom(src => src.ProviderIndividualIdentifiers.Cast<Object>().Union(src.ProviderIndividualHpiis)))
                .ForMember(dest => dest.IsInSubscription, opt => opt.MapFrom(src => src.IsInSubscription))
                .ForMember(dest => dest.IndividualId, opt => opt.MapFrom(src => src.IdentifierOfType(NationalProviderIdentifierType.NHSDI).Value))
                ;

            // The identity takes whichever identifier comes first in collection order.
            // GetPreferredIdentifier's HPII-then-NHSDI preference is not used here.
            CreateMap<ProviderIndividual, CommonDto.ProviderIndividualIdentity>()
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src))
                .ForMember(
                    dest => dest.Identifier,
                    opt =>
                        {
                            // FirstOrDefault yields null when the individual has no identifiers.
                            opt.MapFrom(
                                src => src.ProviderIndividualIdentifiers.FirstOrDefault());
                        });

            // The source string is an identifier URI. IndividualUriIdentifierResolver parses it,
            // and Name is left to AutoMapper's defaults.
            CreateMap<string, CommonDto.ProviderIndividualIdentity>()
                .ForMember(dest => dest.Identifier, opt => opt.ResolveUsing<IndividualUriIdentifierResolver>());

            // The three KnownAs members are flattened from the alias's KnownAsType reference item.
            CreateMap<ProviderIndividualAlias, CommonDto.IndividualNameAlias>()
                .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(Context.TimestampResolver.Resolver))
                .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.Value))
                .ForMember(dest => dest.KnownAsCode, opt => opt.MapFrom(src => src.KnownAsType.Code))
                .ForMember(dest => dest.KnownAsDisplayName, opt => opt.MapFrom(src => src.KnownAsType.DisplayName))
                .ForMember(dest => dest.KnownAsURI, opt => opt.MapFrom(src => src.KnownAsType.Uri));

            CreateMap<ProviderIndividual, CommonDto.IndividualName>()
                .ForMember(dest => dest.FamilyName, opt => opt.MapFrom(src => src.FamilyName))
                .ForMember(dest => dest.GivenName, opt => opt.MapFrom(src => src.GivenName))
                .ForMember(dest => dest.MiddleName, opt => opt.MapFrom(src => src.MiddleName))
                .ForMember(dest => dest.Title, opt => opt.MapFrom(src => src.Title))
                .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(Context.TimestampResolver.Resolver))
                ;

            // Unlike the other DTOs, Sex takes its timestamp from the reference item's DateCreated
            // and not from the shared resolver.
            CreateMap<ReferenceItem, CommonDto.Sex>()
                .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.Code))
                .ForMember(dest => dest.DisplayName, opt => opt.MapFrom(src => src.DisplayName))
                .ForMember(dest => dest.Timestamp, opt => opt.MapFrom(src => src.DateCreated))
                .ForMember(dest => dest.URI, opt => opt.MapFrom(src => src.Uri));

            // Identifiers are partitioned on Type.Code, so each incoming identifier needs a
            // non-null Type. An identifier with code "HPII" becomes a ProviderIndividualHpii, and
            // every other code becomes a ProviderIndividualIdentifier.
            CreateMap<CommonDto.ProviderIndividual, ProviderIndividual>()
                .ForMember(dest => dest.ProviderIndividualNames, opt => opt.MapFrom(src => src.Name))
                .ForMember(dest => dest.ProviderIndividualContacts, opt => opt.MapFrom(src => src.Contacts))
                .ForMember(dest => dest.ProviderOccupations, opt => opt.MapFrom(src => src.Occupations))
                .ForMember(
                    dest => dest.ProviderIndividualIdentifiers,
                    opt => opt.MapFrom(src => src.Identifiers.Where(i => i.Type.Code != "HPII")))
                .ForMember(
                    dest => dest.ProviderIndividualHpiis,
                    opt => opt.MapFrom(src => src.Identifiers.Where(i => i.Type.Code == "HPII")))
                ;

            // Exactly one of Identifier and Hpii is set, and the other is null. For example, an
            // identifier with type code "HPII" fills Hpii and leaves Identifier null.
            CreateMap<CommonDto.ProviderIndividualIdentity, ProviderIndividualIdentity>()
                .ForMember(d => d.FamilyName, o => o.MapFrom(s => s.Name.FamilyName))
                .ForMember(d => d.GivenName, o => o.MapFrom(s => s.Name.GivenName))
                .ForMember(d => d.Identifier, o => o.MapFrom(s => (s.Identifier.Type.Code != "HPII") ? s.Identifier : null))
                .ForMember(d => d.Hpii, o => o.MapFrom(s => (s.Identifier.Type.Code == "HPII") ? s.Identifier : null))
                ;

            // The DTO's Status becomes the entity's ProviderIdentifierStatus, and other members
            // match by name.
            CreateMap<CommonDto.ProviderIdentifier, ProviderIndividualHpii>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.Value))
                .ForMember(dest => dest.ProviderIdentifierStatus, opt => opt.MapFrom(src => src.Status))
                ;

            // Member names match, so no explicit configuration is given.
            CreateMap<CommonDto.ElectronicContact, ProviderIndividualContact>();

            // ContactType and ContactPurpose are each built from the whole search contact through
            // the map registered for that member's type.
            CreateMap<SearchDto.ElectronicContactSearch, ProviderIndividualContact>()
                .ForMember(dest => dest.ContactType, opt => opt.MapFrom(src => src))
                .ForMember(dest => dest.ContactPurpose, opt => opt.MapFrom(src => src));

            // A new ReferenceItem is created holding only code, display name and URI, so its other
            // properties keep their defaults.
            CreateMap<CommonDto.IndividualOccupation, ProviderOccupation>()
                .ForMember(
                    dest => dest.Occupation, 
                    opt => opt.MapFrom(
                        src => new ReferenceItem
                        {
                            Code = src.Code,
                            DisplayName = src.DisplayName,
                            Uri = src.URI
                        }));

            // Same three-field copy as the Occupation member above, but available as a standalone
            // map.
            CreateMap<CommonDto.IndividualOccupation, ReferenceItem>()
                .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.Code))
                .ForMember(dest => dest.DisplayName, opt => opt.MapFrom(src => src.DisplayName))
                .ForMember(dest => dest.Uri, opt => opt.MapFrom(src => src.URI));

            // Name parts map onto the alias by matching member names.
            CreateMap<CommonDto.IndividualName, ProviderIndividualAlias>();

            // Builds a probe entity from search criteria. GivenNames is split on single spaces:
            // "Mary Jane Ann" gives GivenName "Mary" and MiddleName "Jane Ann". A double space
            // leaves an empty token, so the MiddleName starts with a space. An alias list is
            // created only when KnownAs is non-empty. Contact, classification and identifier are
            // each wrapped in a one-element list so that the collection maps apply to them. The
            // search Sex's DisplayName is stored in the reference item's Description.
            CreateMap<SearchDto.ProviderIndividualSearch, ProviderIndividual>()
                .ForMember(dest => dest.FamilyName, opt => opt.MapFrom(src => src.Name.FamilyName))
                .ForMember(dest => dest.FullName, opt => opt.MapFrom(src => src.Name.FullName))
                .ForMember(dest => dest.GivenName, opt => opt.MapFrom(src => src.Name.GivenNames.Split(new[] { ' ' }).FirstOrDefault()))
                .ForMember(dest => dest.MiddleName, opt => opt.MapFrom(src => string.Join(" ", src.Name.GivenNames.Split(new[] { ' ' }).Skip(1))))
                .ForMember(dest => dest.Title, opt => opt.MapFrom(src => src.Name.Titles))
                .ForMember(dest => dest.Sex, opt => opt.MapFrom(src => new ReferenceItem { Code = src.Sex.Code, Description = src.Sex.DisplayName, Uri = src.Sex.URI }))
                .ForMember(dest => dest.DateOfBirth, opt => opt.MapFrom(src => src.DateOfBirth))
                .ForMember(dest => dest.ProviderIndividualNames, opt => opt.MapFrom(src => string.IsNullOrEmpty(src.Name.KnownAs) ? null : new List<SearchDto.IndividualNameSearch> { src.Name }))
                .ForMember(dest => dest.ProviderIndividualContacts, opt => opt.MapFrom(src => new List<SearchDto.ElectronicContactSearch> { src.Contact }))
                .ForMember(dest => dest.ProviderOccupations, opt => opt.MapFrom(src => new List<CommonDto.IndividualOccupation> { src.Classifications }))
                .ForMember(dest => dest.ProviderIndividualIdentifiers, opt => opt.MapFrom(src => new List<SearchDto.ProviderIdentifierSearch> { src.Identifier }))
                ;
        }

        /// <summary>
        /// Prefers the HPII identifier, then the NHSDI one, then the first in the collection.
        /// SingleOrDefault throws if two identifiers share the preferred kind, and First throws on
        /// an empty collection.
        /// </summary>
        private ProviderIndividualIdentifier GetPreferredIdentifier(ICollection<ProviderIndividualIdentifier> identifiers)
        {
            var preferredIdentifier = identifiers.SingleOrDefault(i => i.IsHpii());

            return preferredIdentifier ?? identifiers.SingleOrDefault(i => i.IsNhsdi()) ?? identifiers.First();
        }

        /// <summary>
        /// Returns null for a null or empty collection. Otherwise it returns the first alias whose
        /// KnownAsType code is "L", falling back to the first alias.
        /// </summary>
        private ProviderIndividualAlias GetPreferredName(ICollection<ProviderIndividualAlias> names)
        {
            if (names == null || names.Count == 0)
            {
                return null;
            }

            return names.FirstOrDefault(n => n.KnownAsType.Code == "L") ?? names.First();
        }

        /// <summary>
        /// Value resolver used by the string-to-ProviderIndividualIdentity map to turn an
        /// identifier URI into an identifier DTO.
        /// </summary>
        internal class IndividualUriIdentifierResolver : IValueResolver
        {
            public virtual ResolutionResult Resolve(ResolutionResult source)
            {
                if (source == null)
                {
                    throw new ArgumentNullException("source");
                }

                // A null or empty URI resolves to null, typed as the identifier DTO so AutoMapper
                // still knows the destination type.
                if (string.IsNullOrEmpty((string)source.Value))
                {
                    return source.New(null, typeof(CommonDto.ProviderIndividualIdentifier));
                }

                var uri = (string)source.Value;

                // The context is found by type among the Items values; SingleOrDefault throws if
                // more than one ProviderIdentifierMappingContext was supplied.
                var context = source.Context.Options.Items.Values.OfType<ProviderIdentifierMappingContext>().SingleOrDefault();

                ProviderIndividualIdentifier identifier = null;

                if (context != null
                    && context.ProviderIdentifierTypes != null)
                {
                    // The identifier type is chosen by URI prefix, and types with no qualifier are
                    // skipped. If two qualifiers both prefix the URI, SingleOrDefault throws. With
                    // qualifier "abc:" and URI "abc:123", the value becomes "123".
                    var qualifier =
                        context.ProviderIdentifierTypes.SingleOrDefault(
                            t => !string.IsNullOrEmpty(t.UriQualifier) && uri.StartsWith(t.UriQualifier));
                        
                    if (qualifier != null)
                    {
                        identifier = new ProviderIndividualIdentifier
                        {
                            ProviderIdentifierType = qualifier,
                            Value = uri.Substring(qualifier.UriQualifier.Length)
                        };
                    }
                }

                // Without a context or a matching qualifier, the whole URI is kept as the value
                // under an "UNKNOWN" type.
                if (identifier == null)
                {
                    identifier = new ProviderIndividualIdentifier
                    {
                        ProviderIdentifierType = new ProviderIdentifierType { Code = "UNKNOWN", Description = "Unknown", },
                        Value = uri
                    };
                }

                // Converts the domain identifier to the contract DTO through ObjectMapper, so a
                // map between these two types has to be registered in the configuration
                // ObjectMapper uses.
                return source.New(ObjectMapper.Map<CommonDto.ProviderIndividualIdentifier>(identifier));
            }
        }
    }
}
