/*
 * Configures AutoMapper conversions between the application's user, area-of-interest, provider and
 * message models and the NEPS contract types. For member identifiers it maps in both directions.
 * Configure registers every map. The three static helpers handle work that a single member
 * expression cannot: merging message lists, reducing a severity to a status, and turning a
 * provider entity id into a party type. MapPartyType runs inside the
 * AreaOfInterestProviderIdentifier map. Combine and MapStatus are internal, so other code in the
 * same assembly can call them directly.
 */
using AutoMapper;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Resource.Neps.Contract;
using HIPS.P2P.Resource.Neps.Contract.Subscription;
using ProviderEntityType = HIPS.P2P.Common.ProviderEntityType;
using ReferenceSet = HIPS.P2P.Common.Model.ReferenceSet;
using Sex = HIPS.P2P.Common.Model.Sex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace HIPS.P2P.Resource.Neps.Mapping.Profiles
{
    /// <summary>
    /// Has no access modifier, so the profile is internal to this assembly.
    /// </summary>
    class SubscriptionProfile : Profile
    {
        /// <summary>
        /// Built from GetType() rather than a literal, so a subclass reports its own name and this
        /// class reports "SubscriptionProfile".
        /// </summary>
        public override string ProfileName
        {
            get
            {
                return GetType().Name;
            }
        }

        // combines all service messages into one list
        internal static IEnumerable<ServiceMessageType> Combine(serviceMessages serviceMessages, string informationalMessage)
        {
            // The result is never null. Service messages come first and the informational message
            // is appended last. If both inputs are null the list is empty; an empty informational
            // string is still added because only null is skipped.
            var retVal = new List<ServiceMessageType>();

            // Both the wrapper and its serviceMessage array are checked, so either one being null
            // just contributes no items.
            if (serviceMessages != null && serviceMessages.serviceMessage != null)
            {
                retVal.AddRange(serviceMessages.serviceMessage);
            }

            if (informationalMessage != null)
            {
                // The synthesized message carries only reason and severity; code and details stay
                // unset.
                retVal.Add(
                        new ServiceMessageType
                        {
                            reason = informationalMessage,
                            severity = SeverityType.Informational
                        });
            }

            return retVal;
        }

        //mapping highest service message severity to activity status (Error, Warning, Success)
        internal static ActivityStatus MapStatus(serviceMessages src)
        {
            // A response with no message block at all counts as a success.
            if (src == null)
            {
                return ActivityStatus.OK; //success default
            }
            // Only the aggregated highestSeverity is read; the individual messages are never
            // inspected here.
            switch (src.highestSeverity)
            {
                case SeverityType.Error:
                case SeverityType.Fatal:
                    return ActivityStatus.Error;
                case SeverityType.Informational:
                    return ActivityStatus.OK; //change information to success
                case SeverityType.Warning:
                    return ActivityStatus.Warning;
                // Any severity not listed above yields None rather than OK.
                default:
                    return ActivityStatus.None;
            }
        }

        internal static PartyType MapPartyType(ProviderIdentifierType providerIdentifierType)
        {
            // The int id is compared against the enum values cast to int. For example, an id equal
            // to (int)ProviderEntityType.Organisation gives ORGANISATION.
            switch (providerIdentifierType.ProviderEntityTypeId)
            {
                case (int)ProviderEntityType.Individual:
                    return PartyType.INDIVIDUAL;
                case (int)ProviderEntityType.Organisation:
                    return PartyType.ORGANISATION;
            }
            // Any other id throws, so mapping an area-of-interest identifier with an unrecognised
            // entity type fails instead of guessing a party type.
            throw new ArgumentException("Unexpected provider identifier type");
        }


        protected override void Configure()
        {
            // UserId joins login and domain with "@", so Login "user" and Domain "HOSP" give
            // "user@HOSP". A null Domain leaves a trailing "@", because string concatenation
            // treats null as empty.
            CreateMap<LocalUser, NepsCredentials>()
                .ForMember(dest => dest.UserId, opt => opt.MapFrom(src => src.Login + @"@" + src.Domain))
                .ForMember(dest => dest.HPIO, opt => opt.MapFrom(src => src.AccessingHpio));

            // All three user kinds take HPIO from AccessingHpio; only the source of UserId
            // differs.
            CreateMap<ResponsibleUser, NepsCredentials>()
                .ForMember(dest => dest.UserId, opt => opt.MapFrom(src => src.Identifier))
                .ForMember(dest => dest.HPIO, opt => opt.MapFrom(src => src.AccessingHpio));

            // For provider users, UserId is the individual's HPI-I value rather than a login.
            CreateMap<ProviderUser, NepsCredentials>()
                .ForMember(dest => dest.UserId, opt => opt.MapFrom(src => src.HpiI))
                .ForMember(dest => dest.HPIO, opt => opt.MapFrom(src => src.AccessingHpio));

            // Wraps a plain string as the Value of an aoiRefUri.
            CreateMap<string, aoiRefUri>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src));

            // Both postcode and suburb take the suburb's Uri, so they always hold the same text. A
            // missing Suburb or State is sent as the literal "ALL" instead of null.
            CreateMap<AreaOfInterestGeographicalArea, Geographical>()
               .ForMember(dest => dest.postcode, opt => opt.MapFrom(src => src.Suburb == null ? "ALL" : src.Suburb.Uri))
               .ForMember(dest => dest.suburb, opt => opt.MapFrom(src => src.Suburb == null ? "ALL" : src.Suburb.Uri))
               .ForMember(dest => dest.state, opt => opt.MapFrom(src => src.State == null ? "ALL" : src.State.Uri));

            // The party type goes through MapPartyType, so an identifier whose type is neither
            // Individual nor Organisation makes this map throw.
            CreateMap<AreaOfInterestProviderIdentifier, MemberIdentifier>()
               .ForMember(dest => dest.partyType, opt => opt.MapFrom(src => MapPartyType(src.ProviderIdentifierType)))
               .ForMember(dest => dest.partyUri, opt => opt.MapFrom(src => src.Value));

            // Only serviceUri is set explicitly, from the nested Service's Uri.
            CreateMap<AreaOfInterestService, Services>()
                .ForMember(dest => dest.serviceUri, opt => opt.MapFrom(src => src.Service.Uri));

            // A member's partyUri is its NHSD identifier, which the synchronisation reads as NHSDI
            // or NHSDO; any party type other than INDIVIDUAL becomes NHSDO, so this reverse map is
            // less strict than MapPartyType.
            CreateMap<MemberIdentifier, AreaOfInterestProviderIdentifier>()
               .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.partyUri))
               .ForMember(dest => dest.ProviderIdentifierTypeId,
                opt => opt.MapFrom(src => src.partyType == PartyType.INDIVIDUAL ? NationalProviderIdentifierType.NHSDI : NationalProviderIdentifierType.NHSDO));

            // The Level mapping matches the grouping in MapStatus, with Fatal shown as Error. A
            // severity outside the four known values becomes None instead of failing.
            CreateMap<ServiceMessageType, ActivityMessage>()
               .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.code))
               .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.details.Any))
               .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.reason))
               .ForMember(dest => dest.Level, opt => opt.MapFrom(src => src.severity == SeverityType.Error ? ActivityMessageLevel.Error :
                                                                        src.severity == SeverityType.Fatal ? ActivityMessageLevel.Error :
                                                                        src.severity == SeverityType.Informational ? ActivityMessageLevel.Information :
                                                                        src.severity == SeverityType.Warning ? ActivityMessageLevel.Warning :
                                                                        ActivityMessageLevel.None))
               .ForMember(dest => dest.Origin, opt => opt.MapFrom(src => "soltebex.neps"));

            // Lets XML elements become ActivityMessage items. The element name becomes the code,
            // the inner XML becomes the description, and the level is always None because an
            // element carries no severity.
            CreateMap<System.Xml.XmlElement, ActivityMessage>()
               .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.Name))
               .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.InnerXml))
               .ForMember(dest => dest.Level, opt => opt.MapFrom(src => ActivityMessageLevel.None))
               .ForMember(dest => dest.Origin, opt => opt.MapFrom(src => "soltebex.neps"));

            // Only code and descr are copied; the attribute's Value is not carried into Sex.
            CreateMap<refUriAttr, Sex>()
               .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.code))
               .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.descr));


            // Location and individual contacts use identical member mappings from the same
            // contactDetail source.
            CreateMap<contactDetail, ProviderLocationContact>()
               .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.contactValue))
               .ForMember(dest => dest.ContactType, opt => opt.MapFrom(src => src.contactType))
               .ForMember(dest => dest.ContactPurpose, opt => opt.MapFrom(src => src.contactUsage))
               .ForMember(dest => dest.Preference, opt => opt.MapFrom(src => src.contactPreference));

            CreateMap<contactDetail, ProviderIndividualContact>()
               .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.contactValue))
               .ForMember(dest => dest.ContactType, opt => opt.MapFrom(src => src.contactType))
               .ForMember(dest => dest.ContactPurpose, opt => opt.MapFrom(src => src.contactUsage))
               .ForMember(dest => dest.Preference, opt => opt.MapFrom(src => src.contactPreference));

            // Classification is filled from the whole referenceItem, so AutoMapper needs a map
            // from referenceItem to the Classification member's type, such as the ReferenceItem
            // map below.
            CreateMap<referenceItem, ProviderLocationClassification>()
               .ForMember(dest => dest.Classification, opt => opt.MapFrom(src => src));

            // Code, DisplayName and Uri come from the item-prefixed source fields, which differ in
            // name from the destination members.
            CreateMap<referenceItem, ReferenceItem>()
               .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.itemCode))
               .ForMember(dest => dest.DisplayName, opt => opt.MapFrom(src => src.itemDisplayName))
               .ForMember(dest => dest.Uri, opt => opt.MapFrom(src => src.itemUri));

            // Only Occupation is set explicitly, from occupationClassification.
            CreateMap<individualOccupation, ProviderOccupation>()
                .ForMember(dest => dest.Occupation, opt => opt.MapFrom(src => src.occupationClassification));

            // The four identifier maps share one pattern. Value comes from identifierValue, and
            // ProviderIdentifierType is built from the same identifier through the
            // identifier-to-ProviderIdentifierType map below.
            CreateMap<identifier, ProviderOrganisationIdentifier>()
               .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.identifierValue))
               .ForMember(dest => dest.ProviderIdentifierType, opt => opt.MapFrom(src => src));

            CreateMap<identifier, ProviderLocationIdentifier>()
               .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.identifierValue))
               .ForMember(dest => dest.ProviderIdentifierType, opt => opt.MapFrom(src => src));

            CreateMap<identifier, ProviderLinkIdentifier>()
               .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.identifierValue))
               .ForMember(dest => dest.ProviderIdentifierType, opt => opt.MapFrom(src => src));

            CreateMap<identifier, ProviderIndividualIdentifier>()
               .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.identifierValue))
               .ForMember(dest => dest.ProviderIdentifierType, opt => opt.MapFrom(src => src));

            // Code is read through identifierType, while IdentifierType receives the whole
            // identifierType object, which AutoMapper converts with whatever map exists for its
            // type.
            CreateMap<identifier, ProviderIdentifierType>()
               .ForMember(dest => dest.IdentifierType, opt => opt.MapFrom(src => src.identifierType))
               .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.identifierType.code))
               .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.identifierName));

            // Organisation names and individual aliases copy the same two knownAs fields.
            CreateMap<KnownAsName, ProviderOrganisationName>()
               .ForMember(dest => dest.KnownAsType, opt => opt.MapFrom(src => src.knownAsType))
               .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.knownAsValue));

            CreateMap<KnownAsName, ProviderIndividualAlias>()
               .ForMember(dest => dest.KnownAsType, opt => opt.MapFrom(src => src.knownAsType))
               .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.knownAsValue));

            // Uri comes from the attribute's text Value. ReferenceSet comes from taxRef, which the
            // string-to-ReferenceSet map at the end of Configure can convert when taxRef is a
            // string.
            CreateMap<refUriAttr, ReferenceItem>()
               .ForMember(dest => dest.Uri, opt => opt.MapFrom(src => src.Value))
               .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.code))
               .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.descr))
               .ForMember(dest => dest.SubCode, opt => opt.MapFrom(src => src.subcode))
               .ForMember(dest => dest.ReferenceSet, opt => opt.MapFrom(src => src.taxRef))
               .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.code));


            // Only Suburb is configured explicitly: it becomes a new ReferenceItem with the suburb
            // text as both Name and DisplayName. A null suburb still yields a ReferenceItem, just
            // with null names.
            CreateMap<AddressExtended, ProviderLocationAddress>()
               .ForMember(dest => dest.Suburb, opt => opt.MapFrom(
                  src =>
                  new ReferenceItem
                  {
                      Name = src.suburb,
                      DisplayName = src.suburb
                  }));

            // A string becomes a ReferenceSet with only its Uri set.
            CreateMap<string, ReferenceSet>()
               .ForMember(dest => dest.Uri, opt => opt.MapFrom(src => src));
        }
    }
}
