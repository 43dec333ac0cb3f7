/*
 * AutoMapper profile that maps provider organisation data between the domain model and the
 * contract DTOs, in both directions. Configure registers every map: organisations, their names and
 * identifiers, change records, document channels, and channel types and carriers. Several maps
 * stamp a Timestamp through the shared Context.TimestampResolver. The
 * string-to-ProviderOrganisationIdentity map hands the URI to OrganisationUriIdentifierResolver,
 * which reads identifier types from a ProviderIdentifierMappingContext placed in the mapping
 * options' Items. Maps from DTOs back to the model split identifiers on the type code "HPIO":
 * those go to the HPIO members and all other identifiers go to the general collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using HIPS.P2P.Common.Extensions;

namespace HIPS.P2P.Service.Implementation.Mapping.Profiles
{
  internal class ProviderOrganisationProfile : Profile
  {
    /// <summary>
    /// Uses the runtime type name, so a subclass of this profile reports its own name rather than
    /// this class's.
    /// </summary>
    public override string ProfileName
    {
      get { return GetType().Name; }
    }

    /// <summary>
    /// Parses an organisation URI string into a contract identifier. It matches the URI against
    /// known identifier type qualifiers and falls back to an UNKNOWN type when none match.
    /// </summary>
    internal class OrganisationUriIdentifierResolver : IValueResolver
    {
      public ResolutionResult Resolve(ResolutionResult source)
      {
        if (source == null)
        {
          throw new ArgumentNullException("source");
        }

        // The source value must be a string or null, because a value of any other type makes the
        // cast throw. A null or empty URI resolves to a null identifier of the DTO type rather
        // than an error.
        if (string.IsNullOrEmpty((string)source.Value))
        {
          return source.New(null, typeof(Contract.Common.DTO.ProviderOrganisationIdentifier));
        }

        var uri = (string)source.Value;
        
        // The mapping context is optional, but SingleOrDefault throws if the options hold more
        // than one ProviderIdentifierMappingContext.
        var c = source.Context.Options.Items.Values.OfType<Context.ProviderIdentifierMappingContext>().SingleOrDefault();
        Common.Model.ProviderOrganisationIdentifier id = null;
        if (c != null && c.ProviderIdentifierTypes != null)
        {
          // Matches by prefix: with a qualifier "q:" and a URI "q:123", the identifier value
          // becomes "123". Types with an empty qualifier are skipped. If two qualifiers both
          // prefix the URI, for example "q" and "q:", SingleOrDefault throws instead of choosing
          // one.
          var preferred = c.ProviderIdentifierTypes.SingleOrDefault(t => !string.IsNullOrEmpty(t.UriQualifier) && uri.StartsWith(t.UriQualifier));
          if (preferred != null)
          {
            id = new Common.Model.ProviderOrganisationIdentifier
                   {
                     ProviderIdentifierType = preferred,
                     Value = uri.Substring(preferred.UriQualifier.Length)
                   };
          }
        }
        // Reached when there is no context, no type list, or no qualifier matches. The whole URI
        // is kept as the value under a synthetic UNKNOWN type.
        if (id == null)
        {
          id = new Common.Model.ProviderOrganisationIdentifier
                 {
                   ProviderIdentifierType = new Common.Model.ProviderIdentifierType
                                              {
                                                Code = "UNKNOWN",
                                                Description = "Unknown"
                                              },
                     Value = uri
                 };
        }

        // Converts the model identifier to the DTO through the static ObjectMapper, so a
        // model-to-DTO identifier map must be configured there.
        return source.New(ObjectMapper.Map<Contract.Common.DTO.ProviderOrganisationIdentifier>(id));
      }
    }
    
    #region IProfile Members

    protected override void Configure()
    {
      // The Registered* fields, Status, Value and DateLastValidated all come from the
      // organisation's single HPIO record. SingleOrDefault throws when more than one HPIO record
      // exists.
      CreateMap<Common.Model.ProviderOrganisation, Contract.Common.DTO.ValidatedHpio>()
         .ForMember(dest => dest.Identifiers, opt => opt.MapFrom(src => src.ProviderOrganisationIdentifiers))
         .ForMember(dest => dest.CurrentLegalName, opt => opt.MapFrom(src => src.LegalName))
         .ForMember(dest => dest.RegisteredLegalName, opt => opt.MapFrom(src => src.ProviderOrganisationHpios.SingleOrDefault().LegalName))
         .ForMember(dest => dest.RegisteredAbn, opt => opt.MapFrom(src => src.ProviderOrganisationHpios.SingleOrDefault().ABN))
         .ForMember(dest => dest.RegisteredAcn, opt => opt.MapFrom(src => src.ProviderOrganisationHpios.SingleOrDefault().ACN))
         .ForMember(dest => dest.DateLastValidated, opt => opt.MapFrom(src => src.ProviderOrganisationHpios.SingleOrDefault().DateLastValidated))
         .ForMember(dest => dest.Status, opt => opt.MapFrom(src => src.ProviderOrganisationHpios.SingleOrDefault().ProviderIdentifierStatus))
         .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.ProviderOrganisationHpios.SingleOrDefault().Value));

      // Flattens the KnownAsType reference item into separate code, URI and display name fields.
      CreateMap<Common.Model.ProviderOrganisationName, Contract.Common.DTO.OrganisationName>()
        .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(Context.TimestampResolver.Resolver))
        .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.Value))
        .ForMember(dest => dest.KnownAsCode, opt => opt.MapFrom(src => src.KnownAsType.Code))
        .ForMember(dest => dest.KnownAsURI, opt => opt.MapFrom(src => src.KnownAsType.Uri))
        .ForMember(dest => dest.KnownAsDisplayName, opt => opt.MapFrom(src => src.KnownAsType.Description));

      // OrganisationId is the value of the organisation's NHSDO identifier. The collections are
      // mapped element by element by the other maps in this profile.
      CreateMap<Common.Model.Change, Contract.Common.DTO.OrganisationChange>()
        .ForMember(dest => dest.ChangeId, opt => opt.MapFrom(src => src.ChangeId))
        .ForMember(dest => dest.ChangeType, opt => opt.MapFrom(src => src.ChangeType))
        .ForMember(dest => dest.OrganisationId, opt => opt.MapFrom(src => src.ProviderOrganisation.IdentifierOfType(Common.NationalProviderIdentifierType.NHSDO).Value))
        .ForMember(dest => dest.Identifiers, opt => opt.MapFrom(src => src.ProviderOrganisation.ProviderOrganisationIdentifiers))
        .ForMember(dest => dest.Names, opt => opt.MapFrom(src => src.ProviderOrganisation.ProviderOrganisationNames))
        .ForMember(dest => dest.Channels, opt => opt.MapFrom(src => src.ProviderOrganisation.DocumentChannels))
        .ForMember(dest => dest.LegalName, opt => opt.MapFrom(src => src.ProviderOrganisation.LegalName))
        .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.ProviderOrganisation.OrganisationDescription))
        .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(Context.TimestampResolver.Resolver));

      // LocationId takes the location's NHSDS identifier and OrganisationId takes the
      // organisation's NHSDO identifier. The OID field is filled from DocumentType.Name.
      CreateMap<Common.Model.DocumentChannel, Contract.Common.DTO.DocumentChannelPreference>()
        .ForMember(dest => dest.ChannelTypes, opt => opt.MapFrom(src => src.ChannelTypes))
        .ForMember(dest => dest.LocationId, opt => opt.MapFrom(src => src.ProviderLocation.IdentifierOfType(Common.NationalProviderIdentifierType.NHSDS).Value))
        .ForMember(dest => dest.OrganisationId, opt => opt.MapFrom(src => src.ProviderOrganisation.IdentifierOfType(Common.NationalProviderIdentifierType.NHSDO).Value))
        .ForMember(dest => dest.DocumentChannelPreferenceId, opt => opt.MapFrom(src => src.DocumentChannelPreferenceIdentifier))
        .ForMember(dest => dest.DocumentTypeCode, opt => opt.MapFrom(src => src.DocumentType.Code))
        .ForMember(dest => dest.DocumentTypeDisplayName, opt => opt.MapFrom(src => src.DocumentType.DisplayName))
        .ForMember(dest => dest.DocumentTypeUri, opt => opt.MapFrom(src => src.DocumentType.Uri))
        .ForMember(dest => dest.DocumentTypeOid, opt => opt.MapFrom(src => src.DocumentType.Name));

      // Each channel carrier is converted by the ChannelCarrier map registered next.
      CreateMap<Common.Model.ChannelType, Contract.Common.DTO.ChannelType>()
        .ForMember(dest => dest.ChannelCarriers, opt => opt.MapFrom(src => src.ChannelCarriers))
        .ForMember(dest => dest.ChannelTypeCode, opt => opt.MapFrom(src => src.ChannelTypeReferenceItem.Code))
        .ForMember(dest => dest.ChannelTypeDescription, opt => opt.MapFrom(src => src.ChannelTypeReferenceItem.DisplayName))
        .ForMember(dest => dest.ChannelTypeUri, opt => opt.MapFrom(src => src.ChannelTypeReferenceItem.Uri))
        .ForMember(dest => dest.DocumentFormatDisplayName, opt => opt.MapFrom(src => src.DocumentFormat.DisplayName))
        .ForMember(dest => dest.DocumentFormatUri, opt => opt.MapFrom(src => src.DocumentFormat.Uri))
        .ForMember(dest => dest.ProprietaryValues, opt => opt.MapFrom(src => src.ProprietaryValues));
      
      CreateMap<Common.Model.ChannelCarrier, Contract.Common.DTO.ChannelCarrier>()
        .ForMember(dest => dest.ChannelCarrierCode, opt => opt.MapFrom(src => src.ChannelCarrierReferenceItem.Code))
        .ForMember(dest => dest.ChannelCarrierDisplayName, opt => opt.MapFrom(src => src.ChannelCarrierReferenceItem.DisplayName))
        .ForMember(dest => dest.ChannelCarrierURI, opt => opt.MapFrom(src => src.ChannelCarrierReferenceItem.Uri))
        .ForMember(dest => dest.ProprietaryValues, opt => opt.MapFrom(src => src.ChannelCarrierProprietaryValues));

      // Identifiers merges the general identifiers and the HPIO records into one sequence of
      // objects. Union drops items that are equal under their default equality.
      CreateMap<Common.Model.ProviderOrganisation, Contract.Common.DTO.ProviderOrganisation>()
        .ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(Context.TimestampResolver.Resolver))
        .ForMember(dest => dest.OrganisationNames, opt => opt.MapFrom(src => src.ProviderOrganisationNames))
        .ForMember(dest => dest.Identifiers, opt => opt.MapFrom(src => src.ProviderOrganisationIdentifiers.Cast<object>().Union(src.ProviderOrganisationHpios)))
        .ForMember(dest => dest.IsInSubscription, opt => opt.MapFrom(src => src.IsInSubscription))
        .ForMember(dest => dest.OrganisationId, opt => opt.MapFrom(src => src.IdentifierOfType(Common.NationalProviderIdentifierType.NHSDO).Value));

      // Takes whichever identifier comes first in the collection, with no HPIO or NHSDO
      // preference.
      CreateMap<Common.Model.ProviderOrganisation, Contract.Common.DTO.ProviderOrganisationIdentity>()
        .ForMember(dest => dest.OrganisationName, opt => opt.MapFrom(src => src.LegalName))
        .ForMember(dest => dest.Identifier, opt => opt.MapFrom(src => src.ProviderOrganisationIdentifiers.FirstOrDefault()));

      // Only Identifier is configured here, and it is parsed from the source string by
      // OrganisationUriIdentifierResolver.
      CreateMap<string, Contract.Common.DTO.ProviderOrganisationIdentity>()
        .ForMember(dest => dest.Identifier, opt => opt.ResolveUsing<OrganisationUriIdentifierResolver>());
      
      // Mirrors the split used for the DTO: identifiers whose Type.Code is "HPIO" become HPIO
      // records, and all others become general identifiers. Every identifier must have a non-null
      // Type.
      CreateMap<Contract.Common.DTO.ProviderOrganisation, Common.Model.ProviderOrganisation>()
        .ForMember(dest => dest.ProviderOrganisationNames, opt => opt.MapFrom(src => src.OrganisationNames))
        .ForMember(dest => dest.ProviderOrganisationIdentifiers, opt => opt.MapFrom(src => src.Identifiers.Where(i => i.Type.Code != "HPIO")))
        .ForMember(dest => dest.ProviderOrganisationHpios, opt => opt.MapFrom(src => src.Identifiers.Where(i => i.Type.Code == "HPIO")));

      // Exactly one of Identifier and Hpio receives the source identifier, chosen by its type
      // code, and the other is set to null.
      CreateMap<Contract.Common.DTO.ProviderOrganisationIdentity, Common.Model.ProviderOrganisationIdentity>()
        .ForMember(d => d.OrganisationName, o => o.MapFrom(s => s.OrganisationName))
        .ForMember(d => d.Identifier, o => o.MapFrom(i => i.Identifier.Type.Code != "HPIO" ? i.Identifier : null))
        .ForMember(d => d.Hpio, o => o.MapFrom(i => i.Identifier.Type.Code == "HPIO" ? i.Identifier : null));

      // Builds an HPIO record from a DTO identifier, carrying over only its value and status.
      CreateMap<Contract.Common.DTO.ProviderIdentifier, Common.Model.ProviderOrganisationHpio>()
        .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.Value))
        .ForMember(dest => dest.ProviderIdentifierStatus, opt => opt.MapFrom(src => src.Status));

      CreateMap<Contract.Common.DTO.OrganisationName, Common.Model.ProviderOrganisationName>();
      // Wraps the single search name and identifier in one-element lists, so the existing
      // collection maps can fill the model's collections.
      CreateMap<Contract.Common.DTO.Search.ProviderOrganisationSearch, Common.Model.ProviderOrganisation>()
      .ForMember(dest => dest.ProviderOrganisationNames, opt => opt.MapFrom(src => new List<Contract.Common.DTO.OrganisationName> { src.OrganisationName }))
      .ForMember(dest => dest.ProviderOrganisationIdentifiers, opt => opt.MapFrom(src => new List<Contract.Common.DTO.Search.ProviderIdentifierSearch> { src.Identifier }));



    }
    #endregion

    /// <summary>
    /// Chooses an HPIO identifier first, then an NHSDO identifier, then the first in the
    /// collection. Either SingleOrDefault throws if that kind occurs more than once, and First
    /// throws on an empty collection.
    /// </summary>
    private Common.Model.ProviderOrganisationIdentifier GetPreferredIdentifier(ICollection<Common.Model.ProviderOrganisationIdentifier> identifiers)
    {
      var i = identifiers.SingleOrDefault(id => id.IsHpio());
      if (i == null)
      {
        i =
          identifiers.SingleOrDefault(id => id.IsNhsdo()) ?? identifiers.First();
      }
      return i;
    }
  }
}
