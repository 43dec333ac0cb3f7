/*
 * Translates between the local provider model and the NEPS lookup contract types by registering
 * AutoMapper maps in Configure. Outgoing maps turn local users into NepsCredentials, an optional
 * search radius into proximityData, and local identifiers, reference items and addresses into
 * contract types. Incoming maps turn contract organisation services, addresses, PO boxes,
 * contacts, identifiers and names into ProviderLocation, ProviderLink, ProviderOrganisation and
 * their child records, and service messages into ActivityMessage. Private helpers run inside the
 * mapping lambdas. Internal static helpers are exposed for callers that build statuses and message
 * lists by hand. MapIdentifierType and MapIdentifierTypeId may write a default identifierType back
 * onto the source object they are given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Resource.Neps.Contract;
using HIPS.P2P.Resource.Neps.Contract.Lookup;
using serviceMessages = HIPS.P2P.Resource.Neps.Contract.serviceMessages;
using ProviderEntityType = HIPS.P2P.Common.ProviderEntityType;
using ReferenceSet = HIPS.P2P.Common.Model.ReferenceSet;
using Sex = HIPS.P2P.Common.Model.Sex;

namespace HIPS.P2P.Resource.Neps.Mapping.Profiles
{
    /// <summary>
    /// Holds no instance state; every map is declared in Configure, and the static helpers work
    /// only on their arguments.
    /// </summary>
    internal class LookupProfile : Profile
    {
        public override string ProfileName
        {
            // GetType() is the runtime type, so this gives "LookupProfile" here and a subclass's
            // own name if one derives from it.
            get { return GetType().Name; }
        }

        /// <summary>
        /// Builds a display street number from the first and last parts, each as prefix, number and
        /// suffix. The Specified flags, not empty strings, decide which parts appear. For example,
        /// first 12 with suffix "A" and last 14, both specified, gives "12A-14". Only first
        /// specified gives "12A". Neither gives null. The AddressExtended map below uses this for
        /// StreetNumber.
        /// </summary>
        internal static string MapStreetNumber(AddressExtended src)
        {
            // string.Concat treats a null piece as empty, so a missing prefix or suffix just drops
            // out.
            string first = string.Concat(src.numberFirstprefix, src.numberFirst, src.numberFirstSuffix);
            string last = string.Concat(src.numberLastPrefix, src.numberLast, src.numberLastSuffix);

            // The range form "first-last" is also what ParseFirstStreetNumber reads back, taking
            // only the first number.
            if (src.numberFirstSpecified && src.numberLastSpecified)
                return first + "-" + last;
            if (src.numberFirstSpecified)
                return first;
            if (src.numberLastSpecified)
                return last;
            return null;
        }

        /// <summary>
        /// Flattens the contract message block into a list and appends the extra message last. A
        /// null block or a null inner array contributes nothing, and a null informationalMessage
        /// adds nothing. The result is therefore never null, and is empty when both inputs are
        /// missing.
        /// </summary>
        internal static IEnumerable<ServiceMessageType> Combine(serviceMessages serviceMessages, string informationalMessage)
        {
            var list = new List<ServiceMessageType>();
            if (serviceMessages != null && serviceMessages.serviceMessage != null)
            {
                list.AddRange(serviceMessages.serviceMessage);
            }
            if (informationalMessage != null)
            {
                // Only reason and severity are set on the extra message; the ServiceMessageType
                // map turns this severity into the Information level.
                list.Add(new ServiceMessageType() { reason = informationalMessage, severity = SeverityType.Informational });
            }
            return list;
        }
        /// <summary>
        /// A missing message block counts as success. Fatal and Error count as failure. Any
        /// severity not listed falls through to None.
        /// </summary>
        internal static ActivityStatus MapStatus(serviceMessages src)
        {
            if (src == null)
                return ActivityStatus.OK;

            // Only the block's highestSeverity is read; the individual messages are not inspected,
            // so the block must carry a correct summary severity.
            switch (src.highestSeverity)
            {
                case SeverityType.Fatal:
                case SeverityType.Error:
                    return ActivityStatus.Error;
                // Informational alone is still a success, the same as having no block at all.
                case SeverityType.Informational:
                    return ActivityStatus.OK;
                case SeverityType.Warning:
                    return ActivityStatus.Warning;
            }

            return ActivityStatus.None;
        }

        /// <summary>
        /// Converts the contract individual status into a nullable number: ACTIVE gives 1,
        /// DEACTIVATED 2, RETIRED 3. Any other enum value gives null, so the caller can tell an
        /// unmapped status from a mapped one.
        /// </summary>
        internal static int? MapProviderStatus(IndividualStatusTypeEnum src)
        {
            switch (src)
            {
                case IndividualStatusTypeEnum.ACTIVE:
                    return 1;
                case IndividualStatusTypeEnum.DEACTIVATED:
                    return 2;
                case IndividualStatusTypeEnum.RETIRED:
                    return 3;
                    
            }
            return null;
        }

        /// <summary>
        /// Declares every map in both directions. Nested members are resolved through other maps
        /// declared here. For example, ProviderLocationAddresses relies on the AddressExtended and
        /// PoBox maps, and identifier arrays rely on the identifier maps, so removing one of those
        /// breaks the maps that feed into it.
        /// </summary>
        protected override void Configure()
        {
            // UserId is the login and domain joined with "@". For example, login "user1" and
            // domain "LOCAL" give "user1@LOCAL". HPIO in all three credential maps comes from
            // AccessingHpio.
            CreateMap<LocalUser, NepsCredentials>()
                .ForMember(dest => dest.UserId, (opt => opt.MapFrom(src => src.Login + "@" + src.Domain)))
                .ForMember(dest => dest.HPIO, opt => opt.MapFrom(src => src.AccessingHpio));

            // Here UserId takes the responsible user's Identifier unchanged.
            CreateMap<ResponsibleUser, NepsCredentials>()

                .ForMember(dest => dest.UserId, opt => opt.MapFrom(src => src.Identifier))
                .ForMember(dest => dest.HPIO, opt => opt.MapFrom(src => src.AccessingHpio));

            // For a provider user, UserId is the HpiI value.
            CreateMap<ProviderUser, NepsCredentials>()
                .ForMember(dest => dest.UserId, opt => opt.MapFrom(src => src.HpiI))
                .ForMember(dest => dest.HPIO, opt => opt.MapFrom(src => src.AccessingHpio));

            // A null radius switches proximity search off: radius 0, with radiusSpecified and
            // useProximitySearch false. A value such as 25 gives radius 25 with both flags true.
            CreateMap<int?, proximityData>()
                .ForMember(dest => dest.radius, opt => opt.MapFrom(src => src.HasValue ? src.Value : 0))
                .ForMember(dest => dest.radiusSpecified, opt => opt.MapFrom(src => src.HasValue))
                .ForMember(dest => dest.useProximitySearch, opt => opt.MapFrom(src => src.HasValue));

            // Takes the identifier name and type from the nested
            // ProviderIdentifierType.IdentifierType, and the raw Value as identifierValue.
            CreateMap<ProviderOrganisationIdentifier, identifier>()
                .ForMember(dest => dest.identifierName, opt => opt.MapFrom(src => src.ProviderIdentifierType.IdentifierType.Name))
                .ForMember(dest => dest.identifierType, opt => opt.MapFrom(src => src.ProviderIdentifierType.IdentifierType))
                .ForMember(dest => dest.identifierValue, opt => opt.MapFrom(src => src.Value));

            // Same shape as the organisation identifier map above, for individual identifiers.
            CreateMap<ProviderIndividualIdentifier, identifier>()
                .ForMember(dest => dest.identifierName, opt => opt.MapFrom(src => src.ProviderIdentifierType.IdentifierType.Name))
                .ForMember(dest => dest.identifierType, opt => opt.MapFrom(src => src.ProviderIdentifierType.IdentifierType))
                .ForMember(dest => dest.identifierValue, opt => opt.MapFrom(src => src.Value));

            // The item's Uri becomes the element's text Value, and its reference set's Uri becomes
            // taxRef. The refUriAttr map further down reads these same fields back.
            CreateMap<ReferenceItem, refUriAttr>()
                .ForMember(dest => dest.code, opt => opt.MapFrom(src => src.Code))
                .ForMember(dest => dest.descr, opt => opt.MapFrom(src => src.Description))
                .ForMember(dest => dest.subcode, opt => opt.MapFrom(src => src.SubCode))
                .ForMember(dest => dest.taxRef, opt => opt.MapFrom(src => src.ReferenceSet.Uri))
                .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.Uri));

            // A taxonomy parameter carries only the reference item's Uri string.
            CreateMap<ReferenceItem, taxonomyParam>()
                .ForMember(dest => dest.Item, opt => opt.MapFrom(src => src.Uri));




            // Sends only the first street number, parsed to an integer, and no last number. For
            // example, "12A-14" gives numberFirst 12 with numberFirstSpecified true. A value with
            // no digits gives 0 with the flag false. The postcode is the suburb's SubCode, and the
            // suburb name is DisplayName in upper case.
            CreateMap<ProviderLocationAddress, Address>()
                .ForMember(dest => dest.flatNumber, opt => opt.MapFrom(src => src.FlatNumber))
                .ForMember(dest => dest.flatType, opt => opt.MapFrom(src => src.FlatType))
                .ForMember(dest => dest.levelNumber, opt => opt.MapFrom(src => src.LevelNumber))
                .ForMember(dest => dest.levelType, opt => opt.MapFrom(src => src.LevelType))
                .ForMember(dest => dest.lotNumber, opt => opt.MapFrom(src => src.LotNumber))
                .ForMember(dest => dest.numberFirst, opt => opt.MapFrom(src => ParseFirstStreetNumber(src.StreetNumber) ?? 0))
                .ForMember(dest => dest.numberFirstSpecified, opt => opt.MapFrom(src => ParseFirstStreetNumber(src.StreetNumber).HasValue))
                .ForMember(dest => dest.postCode, opt => opt.MapFrom(src => src.Suburb == null
                    ? (PostCodeType) null
                    : new PostCodeType
                        {
                            Item = src.Suburb.SubCode,
                        }))
                .ForMember(dest => dest.state, opt => opt.MapFrom(src => src.State))
                .ForMember(dest => dest.streetName, opt => opt.MapFrom(src => src.StreetName))
                .ForMember(dest => dest.streetSuffix, opt => opt.MapFrom(src => src.StreetSuffix))
                .ForMember(dest => dest.streetType, opt => opt.MapFrom(src => src.StreetType))
                .ForMember(dest => dest.suburb, opt => opt.MapFrom(src => src.Suburb.DisplayName.ToUpper()));


            // A location classification is sent as the Uri of its classification reference item.
            CreateMap<ProviderLocationClassification, taxonomyParam>()
                .ForMember(dest => dest.Item, opt => opt.MapFrom(src => src.Classification.Uri));


            // Fatal is reported at the same Error level as Error. Any severity not listed becomes
            // None. Every message is tagged with the same origin.
            CreateMap<ServiceMessageType, ActivityMessage>()
                .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.code))
                .ForMember(dest => dest.Messages, opt => opt.MapFrom(src => src.details.Any))
                .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.reason))
                .ForMember(dest => dest.Level,
                           opt =>
                           opt.MapFrom(
                               src =>
                               src.severity == SeverityType.Error ? ActivityMessageLevel.Error :
                               src.severity == SeverityType.Fatal ? ActivityMessageLevel.Error :
                               src.severity == SeverityType.Informational ? ActivityMessageLevel.Information :
                               src.severity == SeverityType.Warning ? ActivityMessageLevel.Warning :
                               ActivityMessageLevel.None))
                .ForMember(dest => dest.Origin, opt => opt.MapFrom(src => "hda.neps"));

            // Turns an XML element into a message: the element name becomes Code and its inner
            // markup becomes Description. Level None marks it as carrying no severity of its own,
            // with the same origin as service messages.
            CreateMap<System.Xml.XmlElement, ActivityMessage>()
                .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.Name))
                .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.InnerXml))
                .ForMember(dest => dest.Level, opt => opt.MapFrom(src => ActivityMessageLevel.None))
                .ForMember(dest => dest.Origin, opt => opt.MapFrom(src => "hda.neps"));



            // Only code and descr are carried into Sex; the URI and subcode are not mapped.
            CreateMap<refUriAttr, Sex>()
                .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.code))
                .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.descr));

            // Street addresses and PO boxes are merged into one array by CombineAddresses, street
            // addresses first. The single serviceLocation is wrapped in a one-element array to
            // become the location's identifier list. The reference items of every service
            // classification are flattened into one classification list.
            CreateMap<organisationService, ProviderLocation>()
                .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.orgServiceDescription))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.orgServiceName))
                .ForMember(dest => dest.ProviderLocationAddresses, opt => opt.MapFrom(src => CombineAddresses(src.addresses, src.poBoxes)))
                .ForMember(dest => dest.ProviderLocationContacts, opt => opt.MapFrom(src => src.contactDetails))
                .ForMember(dest => dest.ProviderLocationIdentifiers, opt => opt.MapFrom(src => new[] { src.serviceLocation }))
                .ForMember(dest => dest.DocumentChannels, opt => opt.MapFrom(src => src.documentChannelPreferences))
                .ForMember(dest => dest.ProviderLocationClassifications, opt => opt.MapFrom(src => src.serviceClassifications.SelectMany(sc => sc.referenceItem)));

            // The whole source object is passed to ProviderLocation through the next map. That map
            // passes it again to ProviderOrganisation, so one flat record yields a nested link,
            // location and organisation. providerNumbers become link identifiers under the Link
            // entity type.
            CreateMap<organisationServiceIndividual, ProviderLink>()
                .ForMember(dest => dest.ProviderLocation, opt => opt.MapFrom(src => src))
                .ForMember(dest => dest.ProviderLinkIdentifiers, opt => opt.MapFrom(src => src.providerNumbers));


            // Differs from the organisationService map: it reads the singular address member, maps
            // no contacts or document channels, and fills ProviderOrganisation from the same
            // source.
            CreateMap<organisationServiceIndividual, ProviderLocation>()
                .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.orgServiceDescription))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.orgServiceName))
                .ForMember(dest => dest.ProviderLocationAddresses, opt => opt.MapFrom(src => CombineAddresses(src.address, src.poBoxes)))
                .ForMember(dest => dest.ProviderLocationIdentifiers, opt => opt.MapFrom(src => new[] { src.serviceLocation }))
                .ForMember(dest => dest.ProviderLocationClassifications, opt => opt.MapFrom(src => src.serviceClassifications.SelectMany(sc => sc.referenceItem)))
                .ForMember(dest => dest.ProviderOrganisation, opt => opt.MapFrom(src => src));

            // Organisation identifiers pass through the identifier to
            // ProviderOrganisationIdentifier map, so they get the Organisation entity type and
            // Active status.
            CreateMap<organisationServiceIndividual, ProviderOrganisation>()
                .ForMember(dest => dest.ProviderOrganisationNames, opt => opt.MapFrom(src => src.organisationName))
                .ForMember(dest => dest.ProviderOrganisationIdentifiers, opt => opt.MapFrom(src => src.identifiers));





            // Flat, level and lot values are each joined as prefix, number and suffix. C# string +
            // treats null as empty, so all three null gives an empty string rather than null.
            // Latitude and longitude come only from the first geoCode entry, and only when its
            // Specified flag is set; otherwise they are null. Suburb is set only when the postcode
            // item is a refUriAttr; any other item type gives null through the as cast.
            CreateMap<AddressExtended, ProviderLocationAddress>()
                .ForMember(dest => dest.ContactPurpose, opt => opt.MapFrom(src => src.contactUsage))
                .ForMember(dest => dest.FlatNumber, opt => opt.MapFrom(src => src.flatNumberPrefix + src.flatNumber + src.flatNumberSuffix))
                .ForMember(dest => dest.FlatType, opt => opt.MapFrom(src => src.flatType))
                .ForMember(dest => dest.Latitude, opt => opt.MapFrom(src => src.geoCode != null && src.geoCode.FirstOrDefault().latitudeSpecified ? (double?) src.geoCode.FirstOrDefault().latitude : (double?) null))
                .ForMember(dest => dest.LevelNumber, opt => opt.MapFrom(src => src.levelNumberPrefix + src.levelNumber + src.levelNumberSuffix))
                .ForMember(dest => dest.LevelType, opt => opt.MapFrom(src => src.levelType))
                .ForMember(dest => dest.Longitude, opt => opt.MapFrom(src => src.geoCode != null && src.geoCode.FirstOrDefault().longitudeSpecified ? (double?) src.geoCode.FirstOrDefault().longitude : (double?) null))
                .ForMember(dest => dest.LotNumber, opt => opt.MapFrom(src => src.lotNumberPrefix + src.lotNumber + src.lotNumberSuffix))
                .ForMember(dest => dest.State, opt => opt.MapFrom(src => src.state))
                .ForMember(dest => dest.StreetName, opt => opt.MapFrom(src => src.streetName))
                .ForMember(dest => dest.StreetNumber, opt => opt.MapFrom(src => MapStreetNumber(src)))
                .ForMember(dest => dest.StreetSuffix, opt => opt.MapFrom(src => src.streetSuffix))
                .ForMember(dest => dest.StreetType, opt => opt.MapFrom(src => src.streetType))
                .ForMember(dest => dest.Suburb, opt => opt.MapFrom(src => src.postCode.Item as refUriAttr));

            // The two lines are joined with CRLF and then trimmed, so an empty or null second line
            // leaves just the first. For example, "PO Box 5" and "" give "PO Box 5".
            CreateMap<PoBox, ProviderLocationAddress>()
                .ForMember(dest => dest.UnstructuredAddressLine, opt => opt.MapFrom(src => (src.line1 + "\r\n" + src.line2).Trim()))
                .ForMember(dest => dest.Suburb, opt => opt.MapFrom(src => src.postcode.Item as refUriAttr))
                .ForMember(dest => dest.State, opt => opt.MapFrom(src => src.state))
                .ForMember(dest => dest.ContactPurpose, opt => opt.MapFrom(src => src.contactUsage));



            // The location and individual contact maps copy the same four fields; change both
            // together to keep them alike.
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


            // The whole reference item becomes the Classification, converted through the
            // referenceItem to ReferenceItem map that follows.
            CreateMap<referenceItem, ProviderLocationClassification>()
                .ForMember(dest => dest.Classification, opt => opt.MapFrom(src => src));

            // Only code, display name and URI are carried over; description, subcode and reference
            // set stay unset.
            CreateMap<referenceItem, ReferenceItem>()
                .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.itemCode))
                .ForMember(dest => dest.DisplayName, opt => opt.MapFrom(src => src.itemDisplayName))
                .ForMember(dest => dest.Uri, opt => opt.MapFrom(src => src.itemUri));

            // The occupation classification becomes the Occupation member; no other occupation
            // fields are mapped.
            CreateMap<individualOccupation, ProviderOccupation>()
                .ForMember(dest => dest.Occupation, opt => opt.MapFrom(src => src.occupationClassification));


            // Strips the fixed HPI-I namespace prefix to leave the bare number. Replace removes
            // every occurrence, and a value without the prefix is kept as is.
            CreateMap<identifier, ProviderIndividualHpii>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.identifierValue.Replace("http://ns.electronichealth.net.au/id/hi/hpii/1.0/", string.Empty)));

            // Same stripping as the HPI-I map, using the HPI-O namespace prefix.
            CreateMap<identifier, ProviderOrganisationHpio>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.identifierValue.Replace("http://ns.electronichealth.net.au/id/hi/hpio/1.0/", string.Empty)));

            // The four identifier maps differ only in the entity type passed to the two helpers.
            // Status is always Active. The type object and the type id both come from the same
            // code rules, so they stay consistent.
            CreateMap<identifier, ProviderOrganisationIdentifier>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.identifierValue))
                .ForMember(dest => dest.ProviderIdentifierStatusId, opt => opt.UseValue((int)Common.ProviderIdentifierStatus.Active))
                .ForMember(dest => dest.ProviderIdentifierType, opt => opt.MapFrom(src => MapIdentifierType(src, ProviderEntityType.Organisation)))
                .ForMember(dest => dest.ProviderIdentifierTypeId, opt => opt.MapFrom(src => MapIdentifierTypeId(src, ProviderEntityType.Organisation)));

            // Location entity type: an NHSD code becomes NHSDS in both the type code and the type
            // id.
            CreateMap<identifier, ProviderLocationIdentifier>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.identifierValue))
                .ForMember(dest => dest.ProviderIdentifierStatusId, opt => opt.UseValue((int)Common.ProviderIdentifierStatus.Active))
                .ForMember(dest => dest.ProviderIdentifierType, opt => opt.MapFrom(src => MapIdentifierType(src, ProviderEntityType.Location)))
                .ForMember(dest => dest.ProviderIdentifierTypeId, opt => opt.MapFrom(src => MapIdentifierTypeId(src, ProviderEntityType.Location)));

            // Link entity type: the helpers have no NHSD case for a link, so an NHSD code keeps
            // its raw code and gets type id None.
            CreateMap<identifier, ProviderLinkIdentifier>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.identifierValue))
                .ForMember(dest => dest.ProviderIdentifierStatusId, opt => opt.UseValue((int)Common.ProviderIdentifierStatus.Active))
                .ForMember(dest => dest.ProviderIdentifierType, opt => opt.MapFrom(src => MapIdentifierType(src, ProviderEntityType.Link)))
                .ForMember(dest => dest.ProviderIdentifierTypeId, opt => opt.MapFrom(src => MapIdentifierTypeId(src, ProviderEntityType.Link)));

            // Individual entity type: an NHSD code becomes NHSDI.
            CreateMap<identifier, ProviderIndividualIdentifier>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.identifierValue))
                .ForMember(dest => dest.ProviderIdentifierStatusId, opt => opt.UseValue((int)Common.ProviderIdentifierStatus.Active))
                .ForMember(dest => dest.ProviderIdentifierType, opt => opt.MapFrom(src => MapIdentifierType(src, ProviderEntityType.Individual)))
                .ForMember(dest => dest.ProviderIdentifierTypeId, opt => opt.MapFrom(src => MapIdentifierTypeId(src, ProviderEntityType.Individual)));

            // Name maps copy only the known-as type and value, for both organisation names and
            // individual aliases.
            CreateMap<KnownAsName, ProviderOrganisationName>()
                .ForMember(dest => dest.KnownAsType, opt => opt.MapFrom(src => src.knownAsType))
                .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.knownAsValue));

            CreateMap<KnownAsName, ProviderIndividualAlias>()
                .ForMember(dest => dest.KnownAsType, opt => opt.MapFrom(src => src.knownAsType))
                .ForMember(dest => dest.Value, opt => opt.MapFrom(src => src.knownAsValue));


            // descr fills both DisplayName and Description. The taxRef string becomes the
            // ReferenceSet through the string map below, which gives a set with only its Uri set.
            CreateMap<refUriAttr, ReferenceItem>()
                .ForMember(dest => dest.Uri, opt => opt.MapFrom(src => src.Value))
                .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.code))
                .ForMember(dest => dest.DisplayName, opt => opt.MapFrom(src => src.descr))
                .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.descr))
                .ForMember(dest => dest.SubCode, opt => opt.MapFrom(src => src.subcode))
                .ForMember(dest => dest.ReferenceSet, opt => opt.MapFrom(src => src.taxRef))
                .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.code));

            // A plain string is read as a reference set URI; no other member of the set is filled.
            CreateMap<string, ReferenceSet>()
                .ForMember(dest => dest.Uri, opt => opt.MapFrom(src => src));
        }

        /// <summary>
        /// Returns object[] because street addresses and PO boxes have different element types. If
        /// one input is null, the other array is returned as is, without a copy, through array
        /// covariance. If both are null, the result is null. Otherwise a new array holds the
        /// addresses and then the PO boxes; for example, 2 addresses and 1 PO box give length 3,
        /// with the PO box at index 2.
        /// </summary>
        private static object[] CombineAddresses(AddressExtended[] addresses, PoBox[] poBoxes)
        {
            if (addresses == null) return poBoxes;
            if (poBoxes == null) return addresses;

            var result = new object[addresses.Length + poBoxes.Length];

            Array.Copy(addresses, 0, result, 0, addresses.Length);
            Array.Copy(poBoxes, 0, result, addresses.Length, poBoxes.Length);

            return result;
        }

        /// <summary>
        /// Returns the first run of digits in a display street number, skipping any prefix, suffix
        /// or range end. For example, "A12B-14" gives 12. Null or no digits gives null.
        /// </summary>
        private static int? ParseFirstStreetNumber(string streetNumber)
        {
            if (streetNumber == null) return null;
            // Skips leading non-digits, then takes the next run of ASCII digits. For example, "Lot
            // 7" gives "7", and "A12B-14" stops at "B" to give "12".
            string digits = new string(streetNumber.SkipWhile(c => c < '0' || c > '9').TakeWhile(c => c >= '0' && c <= '9').ToArray());
            int value;
            // An empty run, or a digit run too large for int, fails TryParse and gives null
            // instead of throwing.
            return int.TryParse(digits, out value) ? value : (int?)null;
        }


        /// <summary>
        /// Builds the local identifier type: the entity type id, a reference item copied from the
        /// contract identifierType, and a normalised Code. For example, "NHSD URI" on a Location
        /// gives "NHSDS", and "HPI-O" gives "HPIO".
        /// </summary>
        private static ProviderIdentifierType MapIdentifierType(identifier src, ProviderEntityType providerEntityType)
        {
            // set default for identifier name
            if (src.identifierType == null)
            {
                // Writes the default onto the source object itself, so MapIdentifierTypeId later
                // sees the same code built from identifierName.
                src.identifierType = new refUriAttr() { code = src.identifierName, descr = src.identifierName };
            }

            var obj = new ProviderIdentifierType();
            obj.ProviderEntityTypeId = (int)providerEntityType;
            obj.IdentifierType = new ReferenceItem()
                                           {
                                               Code = src.identifierType.code,
                                               Description = src.identifierType.descr,
                                               SubCode = src.identifierType.subcode,
                                               Uri = src.identifierType.Value,
                                           };

            // Both spellings of the NHSD code are accepted. The entity type then picks the local
            // code, because one contract code covers individuals, locations and organisations.
            switch (src.identifierType.code)
            {
                case "NHSD_URI":
                case "NHSD URI":
                    switch (providerEntityType)
                    {
                        case ProviderEntityType.Individual:
                            obj.Code = "NHSDI";
                            break;
                        case ProviderEntityType.Location:
                            obj.Code = "NHSDS";
                            break;
                        case ProviderEntityType.Organisation:
                            obj.Code = "NHSDO";
                            break;
                        // Reached for the Link entity type, which keeps the raw contract code.
                        default:
                            obj.Code = src.identifierType.code;
                            break;
                    }
                    break;
                case "ABN":
                    obj.Code = "ABN";
                    break;
                case "ACN":
                    obj.Code = "ACN";
                    break;
                case "AHPRA_Registration_Number":
                    obj.Code = "AHPRA";
                    break;
                case "Provider_Number":
                    obj.Code = "PVN";
                    break;
                case "HPI-O":
                    obj.Code = "HPIO";
                    break;
                case "HPI-I":
                    obj.Code = "HPII";
                    break;
                // Unrecognised codes pass through unchanged; when the default was built from a
                // null identifierName, Code ends up null.
                default:
                    obj.Code = src.identifierType.code;
                    break;
            }
            return obj;
        }

        /// <summary>
        /// Returns the numeric local identifier type for the same code and entity rules as
        /// MapIdentifierType. Unrecognised codes, and NHSD codes on a Link, give None instead of
        /// throwing.
        /// </summary>
        private static int MapIdentifierTypeId(identifier src, ProviderEntityType providerEntityType)
        {
            // set default for identifier name
            if (src.identifierType == null)
            {
                // Applies the same default as MapIdentifierType, so both helpers read the same
                // code whichever of them runs first.
                src.identifierType = new refUriAttr() { code = src.identifierName, descr = src.identifierName };
            }

            // These cases mirror MapIdentifierType's switch; a code added to one switch and not
            // the other would give a type code and a type id that disagree.
            switch (src.identifierType.code)
            {
                case "NHSD_URI":
                case "NHSD URI":
                    switch (providerEntityType)
                    {
                        case ProviderEntityType.Individual:
                            return (int) NationalProviderIdentifierType.NHSDI;
                        case ProviderEntityType.Location:
                            return (int) NationalProviderIdentifierType.NHSDS;
                        case ProviderEntityType.Organisation:
                            return (int) NationalProviderIdentifierType.NHSDO;
                        default:
                            return (int)NationalProviderIdentifierType.None;
                    }
                case "ABN":
                    return (int)NationalProviderIdentifierType.ABN;
                case "ACN":
                    return (int)NationalProviderIdentifierType.ACN;
                case "AHPRA_Registration_Number":
                    return (int)NationalProviderIdentifierType.AHPRA;
                case "Provider_Number":
                    return (int)NationalProviderIdentifierType.PVN;
                case "HPI-O":
                    return (int)NationalProviderIdentifierType.HPIO;
                case "HPI-I":
                    return (int)NationalProviderIdentifierType.HPII;
                default:
                    return (int)NationalProviderIdentifierType.None;
            }
        }
    }
}
