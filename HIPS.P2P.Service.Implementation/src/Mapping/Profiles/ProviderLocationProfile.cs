/*
 * Configures AutoMapper conversions in both directions between the service-contract DTOs and the
 * provider-location domain model, including change records and document-channel preferences.
 * Inbound maps, from full DTOs and from search DTOs, rename collections and wrap plain codes into
 * ReferenceItem objects. Search DTOs hold one criterion per kind, so those maps wrap each
 * criterion in a one-element list and reuse the element maps. Outbound maps flatten ReferenceItem
 * properties to a display name, code or description, fill Timestamp through TimestampResolver, and
 * derive location and organisation identifiers from the identifier collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using AutoMapper;

using HIPS.P2P.Service.Implementation.Mapping.Context;

using DTO = HIPS.P2P.Service.Contract.Common.DTO;
using Search=HIPS.P2P.Service.Contract.Common.DTO.Search;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Extensions;
using HIPS.P2P.Service.Implementation.Utility;

namespace HIPS.P2P.Service.Implementation.Mapping.Profiles
{
	/// <summary>
	/// AutoMapper profile that registers every provider-location map in one place; the maps are
	/// created in Configure, not in a constructor.
	/// </summary>
	internal class ProviderLocationProfile : Profile
	{
		/// <summary>
		/// Uses the runtime type name, so a subclass would report its own name rather than this
		/// class's.
		/// </summary>
		public override string ProfileName
		{
			get
			{
				return this.GetType().Name;
			}
		}

		/// <summary>
		/// Collection members are converted element by element, using whichever element map
		/// matches, such as the DTO.Address map for Addresses.
		/// </summary>
		protected override void Configure()
		{
			// The domain collections carry a ProviderLocation prefix, so name matching alone would
			// not link them to the DTO collections.
			CreateMap<DTO.ProviderLocation, ProviderLocation>()
				.ForMember(dest => dest.ProviderLocationAddresses, opt => opt.MapFrom(src => src.Addresses))
				.ForMember(dest => dest.ProviderLocationContacts, opt => opt.MapFrom(src => src.Contacts))
				.ForMember(dest => dest.ProviderLocationClassifications, opt => opt.MapFrom(src => src.Classifications))
				.ForMember(dest => dest.ProviderLocationIdentifiers, opt => opt.MapFrom(src => src.Identifiers));

			// The null check sits inside each expression, so a null address source yields null
			// coordinates.
			CreateMap<DTO.Address, ProviderLocationAddress>()
				.ForMember(dest => dest.Latitude, opt => opt.MapFrom(src => src == null ? null : src.Latitude))
				.ForMember(dest => dest.Longitude, opt => opt.MapFrom(src => src == null ? null : src.Longitude));

			CreateMap<DTO.ElectronicContact, ProviderLocationContact>();

			// Search contacts carry only codes; each becomes a ReferenceItem with just Code set,
			// leaving its other properties at their defaults.
			CreateMap<DTO.Search.ElectronicContactSearch, ProviderLocationContact>()
				.ForMember(dest => dest.ContactType, opt => opt.MapFrom(src =>new ReferenceItem() { Code = src.ContactTypeCode }))
				.ForMember(dest => dest.ContactPurpose, opt => opt.MapFrom(src => new ReferenceItem() { Code = src.ContactPurposeCode }));

			// The three flat classification fields are folded into a single ReferenceItem.
			CreateMap<DTO.LocationClassification, ProviderLocationClassification>()
				.ForMember(dest => dest.Classification, opt => opt.MapFrom(src => new ReferenceItem()
						{
							Uri = src.URI,
							DisplayName = src.DisplayName,
							Code = src.Code
						}));

			// Each single search criterion becomes a one-element list so it goes through the
			// collection maps. The list still holds one entry when the criterion is null. Example:
			// a search with only Address set gives an addresses list of one and lists holding one
			// null for contacts, classifications and identifiers.
			CreateMap<DTO.Search.ProviderLocationSearch, ProviderLocation>()
				.ForMember(dest => dest.ProviderLocationAddresses, opt => opt.MapFrom(src => new List<DTO.Search.AddressSearch> { src.Address }))
				.ForMember(dest => dest.ProviderLocationContacts, opt => opt.MapFrom(src => new List<DTO.Search.ElectronicContactSearch> { src.Contact }))
				.ForMember(dest => dest.ProviderLocationClassifications, opt => opt.MapFrom(src => new List<DTO.LocationClassification> {src.Classification}))
				.ForMember(dest => dest.ProviderLocationIdentifiers, opt => opt.MapFrom(src => new List<DTO.Search.ProviderIdentifierSearch> { src.Identifier }))
				.ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.LocationName))
				.ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.LocationDescription));

			// Explicit because the DTO spells the property URI while ReferenceItem uses Uri.
			CreateMap<DTO.LocationClassification, ReferenceItem>()
				.ForMember(dest => dest.Uri, opt => opt.MapFrom(src => src.URI))
				.ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.Code))
				.ForMember(dest => dest.DisplayName, opt => opt.MapFrom(src => src.DisplayName));

			// A street suffix search value is treated as a code and wrapped in a ReferenceItem.
			CreateMap<DTO.Search.AddressSearch, ProviderLocationAddress>()
				.ForMember(dest => dest.StreetSuffix, opt => opt.MapFrom(src => new ReferenceItem { Code =src.StreetSuffix}));

			// LocationId comes from the NHSDS identifier. OrganisationId uses the NHSDO identifier
			// of the related organisation when that object is present; when it is null, the URI is
			// built from the ProviderOrganisationId key instead.
			CreateMap<ProviderLocation, DTO.ProviderLocation>()
				.ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(TimestampResolver.Resolver))
				.ForMember(dest => dest.LocationName, opt => opt.MapFrom(src => src.Name))
				.ForMember(dest => dest.LocationDescription, opt => opt.MapFrom(src => src.Description))
				.ForMember(dest => dest.LocationId, opt => opt.MapFrom(src => src.IdentifierOfType(NationalProviderIdentifierType.NHSDS).Value))
				.ForMember(dest => dest.OrganisationId, opt => opt.MapFrom(src => src.ProviderOrganisation == null ? src.ProviderOrganisationId.ToIdentifierUri(Entity.Organisation) : src.ProviderOrganisation.IdentifierOfType(NationalProviderIdentifierType.NHSDO).Value))
				.ForMember(dest => dest.Identifiers, opt => opt.MapFrom(src => src.ProviderLocationIdentifiers))
				.ForMember(dest => dest.Addresses, opt => opt.MapFrom(src => src.ProviderLocationAddresses))
				.ForMember(dest => dest.Contacts, opt => opt.MapFrom(src => src.ProviderLocationContacts))
				.ForMember(dest => dest.Classifications, opt => opt.MapFrom(src => src.ProviderLocationClassifications));

			// Suburb supplies two fields: its DisplayName as Suburb and its SubCode as Postcode.
			// State, flat, level and street types give display names, while street suffix, postal
			// delivery type and contact purpose give codes.
			CreateMap<ProviderLocationAddress, DTO.Address>()
				.ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(TimestampResolver.Resolver))
				.ForMember(dest => dest.Suburb, opt => opt.MapFrom(src => src.Suburb.DisplayName))
				.ForMember(dest => dest.Postcode, opt => opt.MapFrom(src => src.Suburb.SubCode))
				.ForMember(dest => dest.State, opt => opt.MapFrom(src => src.State.DisplayName))
				.ForMember(dest => dest.FlatType, opt => opt.MapFrom(src => src.FlatType.DisplayName))
				.ForMember(dest => dest.LevelType, opt => opt.MapFrom(src => src.LevelType.DisplayName))
				.ForMember(dest => dest.StreetType, opt => opt.MapFrom(src => src.StreetType.DisplayName))
				.ForMember(dest => dest.StreetSuffix, opt => opt.MapFrom(src => src.StreetSuffix.Code))
				.ForMember(dest => dest.PostalDeliveryType, opt => opt.MapFrom(src => src.PostalDeliveryType.Code))
				.ForMember(dest => dest.ContactPurposeCode, opt => opt.MapFrom(src => src.ContactPurpose.Code));

			// All members except Timestamp are matched by name.
			CreateMap<ProviderLocationContact, DTO.ElectronicContact>()
				.ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(TimestampResolver.Resolver));

			// Reverses the classification map above, unpacking the ReferenceItem into flat fields.
			CreateMap<ProviderLocationClassification, DTO.LocationClassification>()
				.ForMember(dest => dest.DisplayName, opt => opt.MapFrom(src => src.Classification.DisplayName))
				.ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.Classification.Code))
				.ForMember(dest => dest.URI, opt => opt.MapFrom(src => src.Classification.Uri));

			// Flattens the changed ProviderLocation into the change DTO. LocationId and
			// OrganisationId follow the same rules as the ProviderLocation map above, and Channels
			// comes from the location's DocumentChannels.
			CreateMap<Change, DTO.LocationChange>()
				.ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(TimestampResolver.Resolver))
				.ForMember(dest => dest.ChangeType, opt => opt.MapFrom(src => src.ChangeType))
				.ForMember(dest => dest.Addresses, opt => opt.MapFrom(src => src.ProviderLocation.ProviderLocationAddresses))
				.ForMember(dest => dest.Identifiers, opt => opt.MapFrom(src => src.ProviderLocation.ProviderLocationIdentifiers))
				.ForMember(dest => dest.Channels, opt => opt.MapFrom(src => src.ProviderLocation.DocumentChannels))
				.ForMember(dest => dest.Classifications, opt => opt.MapFrom(src => src.ProviderLocation.ProviderLocationClassifications))
				.ForMember(dest => dest.Contacts, opt => opt.MapFrom(src => src.ProviderLocation.ProviderLocationContacts))
				.ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.ProviderLocation.Name))
				.ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.ProviderLocation.Description))
				.ForMember(dest => dest.LocationId, opt => opt.MapFrom(src => src.ProviderLocation.IdentifierOfType(NationalProviderIdentifierType.NHSDS).Value))
				.ForMember(dest => dest.OrganisationId, opt => opt.MapFrom(src => src.ProviderLocation.ProviderOrganisation == null ? src.ProviderLocation.ProviderOrganisationId.ToIdentifierUri(Entity.Organisation) : src.ProviderLocation.ProviderOrganisation.IdentifierOfType(NationalProviderIdentifierType.NHSDO).Value));

			// The value's name is taken from its related reference item.
			CreateMap<ProprietaryValue, DTO.ProprietaryValue>()
				.ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.ReferenceItem.Name))
				.ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.Value));

			// Code and description come from the channel type's reference item, and the domain
			// DocumentFormat is exposed as PayloadScheme.
			CreateMap<ChannelType, DTO.ChannelType>()
				.ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(TimestampResolver.Resolver))
				.ForMember(dest => dest.ChannelTypeCode, opt => opt.MapFrom(src => src.ChannelTypeReferenceItem.Code))
				.ForMember(dest => dest.ChannelTypeDescription, opt => opt.MapFrom(src => src.ChannelTypeReferenceItem.Description))
				.ForMember(dest => dest.ChannelCarriers, opt => opt.MapFrom(src => src.ChannelCarriers))
				.ForMember(dest => dest.PayloadScheme, opt => opt.MapFrom(src => src.DocumentFormat))
				.ForMember(dest => dest.Preference, opt => opt.MapFrom(src => src.Preference));

			// ChannelTypes is filled with a one-element list holding the source channel itself.
			// The nullable location and organisation keys become identifier URIs when set and null
			// when not. Example: a channel with only ProviderOrganisationId set gets an
			// OrganisationId and a null LocationId.
			CreateMap<DocumentChannel, DTO.DocumentChannelPreference>()
				.ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(TimestampResolver.Resolver))
				.ForMember(dest => dest.ChannelTypes, opt => opt.MapFrom(src =>  new List<DocumentChannel>{ src}))
				.ForMember(dest => dest.LocationId, opt => opt.MapFrom(src => src.ProviderLocationId.HasValue ? src.ProviderLocationId.Value.ToIdentifierUri(Entity.Location) : null ))
				.ForMember(dest => dest.OrganisationId, opt => opt.MapFrom(src => src.ProviderOrganisationId.HasValue ? src.ProviderOrganisationId.Value.ToIdentifierUri(Entity.Organisation) : null))
				.ForMember(dest => dest.DocumentChannelPreferenceId, opt => opt.MapFrom(src => src.DocumentChannelPreferenceIdentifier ))
				.ForMember(dest => dest.DocumentTypeCode, opt => opt.MapFrom(src => src.DocumentType.Code))
				.ForMember(dest => dest.DocumentTypeUri, opt => opt.MapFrom(src => src.DocumentType.Uri))
				.ForMember(dest => dest.DocumentTypeDisplayName, opt => opt.MapFrom(src => src.DocumentType.DisplayName));

			// The carrier's display name is read from the reference item's Description, not its
			// DisplayName.
			CreateMap<ChannelCarrier, DTO.ChannelCarrier>()
				.ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(TimestampResolver.Resolver))
				.ForMember(dest => dest.ChannelCarrierCode, opt => opt.MapFrom(src => src.ChannelCarrierReferenceItem.Code))
				.ForMember(dest => dest.ChannelCarrierDisplayName, opt => opt.MapFrom(src => src.ChannelCarrierReferenceItem.Description))
				.ForMember(dest => dest.Preference, opt => opt.MapFrom(src => src.Preference));

			// Same shape as the ProprietaryValue map, applied to carrier-level values.
			CreateMap<ChannelCarrierProprietaryValue, DTO.ProprietaryValue>()
				.ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.ReferenceItem.Name))
				.ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.Value));

			// DocumentType is read through the parent DocumentChannel, so it is shared by every
			// channel type under one channel.
			CreateMap<ChannelType, DTO.DerivedChannel>()
				.ForMember(dest => dest.Timestamp, opt => opt.ResolveUsing(TimestampResolver.Resolver))
				.ForMember(dest => dest.ProprietaryValues, opt => opt.MapFrom(src => src.ProprietaryValues))
				.ForMember(dest => dest.ChannelCarriers, opt => opt.MapFrom(src => src.ChannelCarriers))
				.ForMember(dest => dest.DocumentFormat, opt => opt.MapFrom(src => src.DocumentFormat))
				.ForMember(dest => dest.DocumentType, opt => opt.MapFrom(src => src.DocumentChannel.DocumentType))
				.ForMember(dest => dest.Preference, opt => opt.MapFrom(src => src.Preference));

		}

		/// <summary>
		/// Prefers the identifier that is an NHSD site id and otherwise falls back to the first
		/// one. Example: [A, B] where only B is a site id gives B, and [A, C] with neither gives A.
		/// An empty collection gives null, and more than one site id makes SingleOrDefault throw
		/// InvalidOperationException.
		/// </summary>
		private ProviderLocationIdentifier GetPreferredIdentifier(ICollection<ProviderLocationIdentifier> identifiers)
		{
			return identifiers.SingleOrDefault(i => i.IsNhsdSiteId()) ?? identifiers.FirstOrDefault();
		}
	}


}
