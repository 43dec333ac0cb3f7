// Stand-in for the NEPS national provider directory: look-ups and searches over the data file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using HIPS.P2P.Resource.Neps.Contract.Lookup;
using Sub = HIPS.P2P.Resource.Neps.Contract.Subscription;

namespace Neps
{
    /// <summary>
    /// The directory read from the data file, with the matching rules the services share:
    /// identifiers, name patterns, service addresses, proximity, service classifications and
    /// area-of-interest membership.
    /// </summary>
    public class ProviderDirectory
    {
        public const string HpioQualifier = "http://ns.electronichealth.net.au/id/hi/hpio/1.0/";
        public const string HpiiQualifier = "http://ns.electronichealth.net.au/id/hi/hpii/1.0/";

        public ProviderDirectory(DirectoryData data)
        {
            Data = data;
        }

        public DirectoryData Data { get; private set; }

        /// <summary>
        /// The organisation holding an identifier with this value (compared without case), or null.
        /// </summary>
        public OrganisationEntry FindOrganisation(string identifierValue)
        {
            return Data.Organisations.FirstOrDefault(o => HasIdentifier(o.Record.identifiers, identifierValue));
        }

        public IndividualEntry FindIndividual(string identifierValue)
        {
            return Data.Individuals.FirstOrDefault(i => HasIdentifier(i.Record.identifiers, identifierValue));
        }

        public static bool HasIdentifier(identifier[] identifiers, string value)
        {
            return value != null && identifiers != null
                && identifiers.Any(i => string.Equals(i.identifierValue, value.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The organisation's HPI-O in qualified URI form, or null.
        /// </summary>
        public static string HpioUri(providerOrganisation record)
        {
            return record.identifiers.Select(i => i.identifierValue).FirstOrDefault(v => v.StartsWith(HpioQualifier));
        }

        /// <summary>
        /// The identifier a subscription names a member by: its NHSD URI, else its first identifier.
        /// </summary>
        public static string PartyUri(identifier[] identifiers)
        {
            var nhsd = identifiers.FirstOrDefault(i => i.identifierType != null
                && (i.identifierType.code == "NHSD_URI" || i.identifierType.code == "NHSD URI"));
            return (nhsd ?? identifiers.First()).identifierValue;
        }

        /// <summary>
        /// A name criterion matches when it is empty, or when one of the names matches it without
        /// case: '*' and '%' stand for any run of characters, '?' and '_' for one; a criterion
        /// without wildcards matches names that start with it.
        /// </summary>
        public static bool NameMatches(string pattern, IEnumerable<string> names)
        {
            if (string.IsNullOrWhiteSpace(pattern))
            {
                return true;
            }
            var trimmed = pattern.Trim();
            var regex = Regex.Escape(trimmed).Replace(@"\*", ".*").Replace("%", ".*").Replace(@"\?", ".").Replace("_", ".");
            if (regex == Regex.Escape(trimmed))
            {
                regex += ".*";
            }
            return names.Any(n => n != null && Regex.IsMatch(n.Trim(), "^" + regex + "$", RegexOptions.IgnoreCase));
        }

        public static IEnumerable<string> OrganisationNames(providerOrganisation record)
        {
            var details = record.providerOrganisationDetails;
            return new[] { details.legalName }
                .Concat((details.organisationName ?? new KnownAsName[0]).Select(n => n.knownAsValue))
                .Concat((record.organisationServices ?? new organisationService[0]).Select(s => s.orgServiceName));
        }

        /// <summary>
        /// Whether a location matches the address criterion: each part the criterion gives (suburb,
        /// postcode, state, street name and number) must equal the location's, without case. A
        /// postcode or suburb is also matched by the location's suburb reference item (its URI,
        /// code or sub-code). With a proximity radius, a location within the radius (km) of the
        /// criterion's suburb also matches, whatever its own suburb.
        /// </summary>
        public bool AddressMatches(Address criterion, proximityData proximity, AddressExtended location)
        {
            if (criterion == null)
            {
                return true;
            }
            if (location == null)
            {
                return false;
            }
            if (!Same(criterion.state, location.state) || !Same(criterion.streetName, location.streetName)
                || (criterion.numberFirstSpecified && criterion.numberFirst != location.numberFirst))
            {
                return false;
            }
            var postcode = PostcodeText(criterion.postCode);
            var suburbMatches = (criterion.suburb == null || SuburbMatches(criterion.suburb, location))
                && (postcode == null || SuburbMatches(postcode, location));
            if (suburbMatches)
            {
                return true;
            }
            if (proximity == null || !proximity.useProximitySearch || !proximity.radiusSpecified)
            {
                return false;
            }
            var centre = AllLocations().FirstOrDefault(l => (criterion.suburb == null || SuburbMatches(criterion.suburb, l))
                && (postcode == null || SuburbMatches(postcode, l)) && GeoCodeOf(l) != null);
            var here = GeoCodeOf(location);
            return centre != null && here != null && DistanceKm(GeoCodeOf(centre), here) <= proximity.radius;
        }

        /// <summary>
        /// Whether a location lies in an area of interest's geographical area: each of postcode,
        /// suburb and state is "ALL"/empty or names the location's suburb or state reference item.
        /// </summary>
        public static bool InArea(Sub.Geographical area, AddressExtended location)
        {
            return location != null
                && (IsAll(area.postcode) || SuburbMatches(area.postcode, location))
                && (IsAll(area.suburb) || SuburbMatches(area.suburb, location))
                && (IsAll(area.state) || Same(area.state, location.state));
        }

        /// <summary>
        /// Whether a service classification list holds one of the given item URIs.
        /// </summary>
        public static bool Classified(serviceClassification[] classifications, IEnumerable<string> uris)
        {
            return (classifications ?? new serviceClassification[0])
                .SelectMany(c => c.referenceItem ?? new referenceItem[0])
                .Any(i => uris.Contains(i.itemUri, StringComparer.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The member identifiers of an area of interest: its explicit members, and every
        /// organisation or individual with a location in one of its geographical areas and, when
        /// it names services, a matching service classification (or, for individuals, occupation).
        /// </summary>
        public List<Sub.MemberIdentifier> Members(AreaOfInterestEntry area)
        {
            var members = (area.Members ?? new Sub.MemberIdentifier[0]).ToList();
            var areas = area.Geographicals ?? new Sub.Geographical[0];
            var services = (area.Services ?? new Sub.Services[0]).Select(s => s.serviceUri).ToList();
            if (areas.Length == 0 && services.Count == 0)
            {
                return members;
            }
            foreach (var org in Data.Organisations)
            {
                var found = (org.Record.organisationServices ?? new organisationService[0]).Any(s =>
                    (areas.Length == 0 || (s.addresses ?? new AddressExtended[0]).Any(a => areas.Any(g => InArea(g, a))))
                    && (services.Count == 0 || Classified(s.serviceClassifications, services)));
                if (found)
                {
                    members.Add(new Sub.MemberIdentifier { partyType = Sub.PartyType.ORGANISATION, partyUri = PartyUri(org.Record.identifiers) });
                }
            }
            foreach (var ind in Data.Individuals)
            {
                var occupations = (ind.Record.individualOccupation ?? new individualOccupation[0]).Select(o => o.occupationClassification.Value);
                var found = (ind.Record.orgServiceInfos ?? new organisationServiceIndividual[0]).Any(s =>
                    (areas.Length == 0 || (s.address ?? new AddressExtended[0]).Any(a => areas.Any(g => InArea(g, a))))
                    && (services.Count == 0 || Classified(s.serviceClassifications, services) || occupations.Any(o => services.Contains(o))));
                if (found)
                {
                    members.Add(new Sub.MemberIdentifier { partyType = Sub.PartyType.INDIVIDUAL, partyUri = PartyUri(ind.Record.identifiers) });
                }
            }
            return members;
        }

        private IEnumerable<AddressExtended> AllLocations()
        {
            return Data.Organisations.SelectMany(o => (o.Record.organisationServices ?? new organisationService[0]).SelectMany(s => s.addresses ?? new AddressExtended[0]))
                .Concat(Data.Individuals.SelectMany(i => (i.Record.orgServiceInfos ?? new organisationServiceIndividual[0]).SelectMany(s => s.address ?? new AddressExtended[0])));
        }

        private static bool IsAll(string value)
        {
            return string.IsNullOrEmpty(value) || value == "ALL";
        }

        private static bool SuburbMatches(string value, AddressExtended location)
        {
            var item = location.postCode == null ? null : location.postCode.Item as refUriAttr;
            var text = value.Trim();
            return string.Equals(text, location.suburb, StringComparison.OrdinalIgnoreCase)
                || (item != null && new[] { item.Value, item.code, item.subcode, item.descr }.Any(v => string.Equals(text, v, StringComparison.OrdinalIgnoreCase)))
                || (location.postCode != null && location.postCode.Item is string && string.Equals(text, (string)location.postCode.Item));
        }

        private static string PostcodeText(PostCodeType postCode)
        {
            if (postCode == null || postCode.Item == null)
            {
                return null;
            }
            var item = postCode.Item as refUriAttr;
            return item == null ? postCode.Item.ToString() : (item.Value ?? item.code);
        }

        /// <summary>
        /// A criterion part that is not given matches anything; a reference value matches by URI or code.
        /// </summary>
        private static bool Same(refUriAttr criterion, refUriAttr value)
        {
            return criterion == null || (criterion.Value == null && criterion.code == null)
                || (value != null && ((criterion.Value != null && string.Equals(criterion.Value, value.Value, StringComparison.OrdinalIgnoreCase))
                    || (criterion.code != null && string.Equals(criterion.code, value.code, StringComparison.OrdinalIgnoreCase))));
        }

        private static bool Same(string criterion, refUriAttr value)
        {
            return Same(new refUriAttr { Value = criterion }, value) || Same(new refUriAttr { code = criterion }, value);
        }

        private static bool Same(string criterion, string value)
        {
            return string.IsNullOrEmpty(criterion) || string.Equals(criterion.Trim(), value, StringComparison.OrdinalIgnoreCase);
        }

        private static GeoCode GeoCodeOf(AddressExtended location)
        {
            return (location.geoCode ?? new GeoCode[0]).FirstOrDefault(g => g.latitudeSpecified && g.longitudeSpecified);
        }

        private static double DistanceKm(GeoCode a, GeoCode b)
        {
            Func<double, double> rad = d => d * Math.PI / 180;
            var h = Math.Pow(Math.Sin(rad(b.latitude - a.latitude) / 2), 2)
                + Math.Cos(rad(a.latitude)) * Math.Cos(rad(b.latitude)) * Math.Pow(Math.Sin(rad(b.longitude - a.longitude) / 2), 2);
            return 2 * 6371 * Math.Asin(Math.Sqrt(h));
        }
    }
}
