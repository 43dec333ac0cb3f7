/*
 * Sets up the AutoMapper conversions for a get-details-for-identifiers exchange. On the way out, a
 * list of area-of-interest provider identifiers becomes a request: the subscription system id
 * comes from a resolver, and each identifier is converted to a MemberIdentifier. On the way back,
 * the response becomes an ActivityResult. Its messages and status come from the service messages,
 * individuals go to Result1 and organisations to Result2. The nested maps for organisations,
 * services, links, statuses and addresses turn each contract element into its domain type, and
 * party type and status rules are handed to static helpers on SubscriptionProfile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Resource.Neps.Contract;
using HIPS.P2P.Resource.Neps.Contract.Subscription;
using ProviderStatus = HIPS.P2P.Common.Model.ProviderStatus;

namespace HIPS.P2P.Resource.Neps.Mapping.Profiles
{
	internal class GetDetailsForIdentifiersProfile : Profile
    {
        /// <summary>
        /// Reads the name from the runtime type, so a subclass of this profile would report its own
        /// class name rather than this one.
        /// </summary>
        public override string ProfileName => GetType().Name;

        /// <summary>
        /// All maps are registered here as one profile. Collection members such as identifiers or
        /// providerIndividual are converted element by element through the matching single-item
        /// maps registered in this method.
        /// </summary>
        protected override void Configure()
        {
            // The subscription system id is not taken from the list but supplied by
            // SubscriptionContextResolver. The identifiers member receives the whole list, and
            // each element goes through the next map.
            CreateMap<List<AreaOfInterestProviderIdentifier>, GetDetailsForIdentifiersRequest>()
                .ForMember(dest => dest.subscriptionSystemId, opt => opt.ResolveUsing<SubscriptionContextResolver>())
                .ForMember(dest => dest.identifiers, opt => opt.MapFrom(src => src));

            // The party type is translated by SubscriptionProfile.MapPartyType from the
            // identifier's type, while the party URI is the identifier's Value copied unchanged.
            CreateMap<AreaOfInterestProviderIdentifier, MemberIdentifier>()
                .ForMember(dest => dest.partyType, opt => opt.MapFrom(src => SubscriptionProfile.MapPartyType(src.ProviderIdentifierType)))
                .ForMember(dest => dest.partyUri, opt => opt.MapFrom(src => src.Value));

            // This map fills only Messages and Status from a bare service messages block, with no
            // individual or organisation results mapped explicitly.
            CreateMap<serviceMessages, ActivityResult<List<ProviderIndividual>, List<ProviderOrganisation>>>()
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.serviceMessage))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => SubscriptionProfile.MapStatus(src)));

            // Status and Messages both come from the same serviceMessages block, so the status
            // always reflects the messages returned. Individuals go to Result1 and organisations
            // to Result2, each converted through the element maps below.
            CreateMap<GetDetailsForIdentifiersResponse, ActivityResult<List<ProviderIndividual>, List<ProviderOrganisation>>>()
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.serviceMessages.serviceMessage))
                .ForMember(dest => dest.Result1, opt => opt.MapFrom(src => src.providerIndividual))
                .ForMember(dest => dest.Result2, opt => opt.MapFrom(src => src.providerOrganisation))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => SubscriptionProfile.MapStatus(src.serviceMessages)));

            // Identifiers are split on whether identifierValue starts with one fixed URI prefix.
            // Matching entries go to ProviderOrganisationHpios and the rest to
            // ProviderOrganisationIdentifiers, so each identifier lands in exactly one list. Every
            // organisation from this response is marked as in the subscription.
            CreateMap<providerOrganisation, ProviderOrganisation>()
                .ForMember(dest => dest.LegalName, opt => opt.MapFrom(src => src.providerOrganisationDetails.legalName))
                .ForMember(dest => dest.OrganisationDescription, opt => opt.MapFrom(src => src.providerOrganisationDetails.organisationDescription))
                .ForMember(dest => dest.ProviderLocations, opt => opt.MapFrom(src => src.organisationServices))
                .ForMember(dest => dest.ProviderOrganisationHpios, opt => opt.MapFrom(src => src.identifiers.Where(i => i.identifierValue.StartsWith("http://ns.electronichealth.net.au/id/hi/hpio/1.0"))))
                .ForMember(dest => dest.ProviderOrganisationIdentifiers, opt => opt.MapFrom(src => src.identifiers.Where(i => !i.identifierValue.StartsWith("http://ns.electronichealth.net.au/id/hi/hpio/1.0"))))
                .ForMember(dest => dest.ProviderOrganisationNames, opt => opt.MapFrom(src => src.providerOrganisationDetails.organisationName))
                .ForMember(dest => dest.IsInSubscription, opt => opt.MapFrom(src => true));

            // Classifications are flattened across all service classifications. For example, two
            // classifications holding 2 and 3 reference items give 5
            // ProviderLocationClassifications.
            CreateMap<organisationService, ProviderLocation>()
                .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.orgServiceDescription))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.orgServiceName))
                .ForMember(dest => dest.ProviderLocationAddresses, opt => opt.MapFrom(src => src.addresses))
                .ForMember(dest => dest.ProviderLocationContacts, opt => opt.MapFrom(src => src.contactDetails))
                .ForMember(dest => dest.ProviderLocationClassifications, opt => opt.MapFrom(src => src.serviceClassifications.SelectMany(i => i.referenceItem)));

            // Name parts, sex and title all come from providerIndividualDetails. The status uses
            // the IndividualStatusTypeEnum map, and links are built from orgServiceInfos through
            // the orgServiceInfo to ProviderLink map. IsInSubscription is fixed to true.
            CreateMap<providerIndividual, ProviderIndividual>()
                .ForMember(dest => dest.FamilyName, opt => opt.MapFrom(src => src.providerIndividualDetails.lastName))
                .ForMember(dest => dest.GivenName, opt => opt.MapFrom(src => src.providerIndividualDetails.givenName))
                .ForMember(dest => dest.IsInSubscription, opt => opt.MapFrom(src => true))
                .ForMember(dest => dest.MiddleName, opt => opt.MapFrom(src => src.providerIndividualDetails.middleName))
                .ForMember(dest => dest.ProviderIndividualContacts, opt => opt.MapFrom(src => src.contactDetails))
                .ForMember(dest => dest.ProviderIndividualIdentifiers, opt => opt.MapFrom(src => src.identifiers))
                .ForMember(dest => dest.ProviderIndividualNames, opt => opt.MapFrom(src => src.providerIndividualDetails.individualName))
                .ForMember(dest => dest.ProviderLinks, opt => opt.MapFrom(src => src.orgServiceInfos))
                .ForMember(dest => dest.ProviderOccupations, opt => opt.MapFrom(src => src.individualOccupation))
                .ForMember(dest => dest.ProviderStatus, opt => opt.MapFrom(src => src.individualStatus))
                .ForMember(dest => dest.Sex, opt => opt.MapFrom(src => src.providerIndividualDetails.gender))
                .ForMember(dest => dest.Title, opt => opt.MapFrom(src => src.providerIndividualDetails.title));

            // Code holds the enum member's name as produced by ToString, not its numeric value.
            CreateMap<IndividualStatusTypeEnum, ProviderStatus>()
                .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.ToString()));

            // The link's location is built from the same orgServiceInfo object, through the
            // orgServiceInfo to ProviderLocation map.
            CreateMap<orgServiceInfo, ProviderLink>()
                .ForMember(dest => dest.ProviderLocation, opt => opt.MapFrom(src => src));

            // Name and Description come only from the first orgServices entry, so that list must
            // hold at least one item. Classifications are flattened across every entry, and
            // addresses come from the linked organisation. ProviderOrganisation is mapped from the
            // same source through the next map.
            CreateMap<orgServiceInfo, ProviderLocation>()
                .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.orgServices[0].orgServiceDescription))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.orgServices[0].orgServiceName))
                .ForMember(dest => dest.ProviderLocationAddresses, opt => opt.MapFrom(src => src.linkedProviderOrganisationIndividual.addresses))
                .ForMember(dest => dest.ProviderLocationClassifications, opt => opt.MapFrom(src => src.orgServices.SelectMany(i => i.serviceClassifications.SelectMany(j => j.referenceItem))))
                .ForMember(dest => dest.ProviderOrganisation, opt => opt.MapFrom(src => src));

            // Only names and identifiers of the linked organisation are carried over. Unlike the
            // main organisation map, identifiers here are not split by prefix, so HPIO values stay
            // in ProviderOrganisationIdentifiers.
            CreateMap<orgServiceInfo, ProviderOrganisation>()
                .ForMember(dest => dest.ProviderOrganisationNames, opt => opt.MapFrom(src => src.linkedProviderOrganisationIndividual.organisationName))
                .ForMember(dest => dest.ProviderOrganisationIdentifiers, opt => opt.MapFrom(src => src.linkedProviderOrganisationIndividual.identifiers));

            // Parts are joined by string concatenation, so null parts add nothing, and the range end
            // with its hyphen comes only when numberLast is specified. For example,
            // numberFirst "12" and numberLast "14" give StreetNumber "12-14", and flatNumberPrefix
            // "A" with flatNumber "3" gives FlatNumber "A3". Latitude and Longitude come only from
            // the first geoCode entry, so that list must hold at least one item.
            CreateMap<AddressExtended, ProviderLocationAddress>()
                .ForMember(dest => dest.ContactPurpose, opt => opt.MapFrom(src => src.contactUsage))
                .ForMember(dest => dest.FlatNumber, opt => opt.MapFrom(src => src.flatNumberPrefix + src.flatNumber + src.flatNumberSuffix))
                .ForMember(dest => dest.FlatType, opt => opt.MapFrom(src => src.flatType))
                .ForMember(dest => dest.Latitude, opt => opt.MapFrom(src => src.geoCode[0].latitude))
                .ForMember(dest => dest.LevelNumber, opt => opt.MapFrom(src => src.levelNumber))
                .ForMember(dest => dest.LevelType, opt => opt.MapFrom(src => src.levelType))
                .ForMember(dest => dest.Longitude, opt => opt.MapFrom(src => src.geoCode[0].longitude))
                .ForMember(dest => dest.LotNumber, opt => opt.MapFrom(src => src.lotNumberPrefix + src.lotNumber + src.lotNumberSuffix))
                .ForMember(dest => dest.State, opt => opt.MapFrom(src => src.state))
                .ForMember(dest => dest.StreetName, opt => opt.MapFrom(src => src.streetName))
                .ForMember(dest => dest.StreetNumber, opt => opt.MapFrom(src => src.numberFirstprefix + src.numberFirst + src.numberFirstSuffix + (src.numberLastSpecified ? "-" + src.numberLastPrefix + src.numberLast + src.numberLastSuffix : "")))
                .ForMember(dest => dest.StreetSuffix, opt => opt.MapFrom(src => src.streetSuffix))
                .ForMember(dest => dest.StreetType, opt => opt.MapFrom(src => src.streetType))
                .ForMember(dest => dest.Suburb, opt => opt.MapFrom(src => src.suburb));

            // Post office box addresses fill only the unstructured line, suburb, state and
            // purpose. The two lines are joined with a single space even when one is null, so
            // line1 "PO Box 5" with a null line2 gives "PO Box 5 " with a trailing space.
            CreateMap<PoBox, ProviderLocationAddress>()
                .ForMember(dest => dest.ContactPurpose, opt => opt.MapFrom(src => src.contactUsage))
                .ForMember(dest => dest.UnstructuredAddressLine, opt => opt.MapFrom(src => src.line1 + " " + src.line2))
                .ForMember(dest => dest.Suburb, opt => opt.MapFrom(src => src.suburb))
                .ForMember(dest => dest.State, opt => opt.MapFrom(src => src.state));
        }
	}
}
