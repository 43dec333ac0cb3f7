// Stand-in for the NEPS national provider directory: the lookup service port type (LookupServicePortType).
using System;
using System.Linq;
using System.ServiceModel;
using HIPS.P2P.Resource.Neps.Contract;
using HIPS.P2P.Resource.Neps.Contract.Lookup;

namespace Neps
{
    /// <summary>
    /// Answers the lookup operations HIPS.P2P.Resource.Neps's LookupService calls from the directory: finding,
    /// getting, refreshing and validating organisations and individuals, and their interaction
    /// records. The cache and certificate operations, and RefreshProviderIndividual, which HIPS.P2P.Resource.Neps
    /// never calls, fault.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class LookupServicePort : LookupServicePortType
    {
        private readonly ProviderDirectory directory;

        public LookupServicePort(ProviderDirectory directory)
        {
            this.directory = directory;
        }

        public FindProviderOrganisationsResponse1 FindProviderOrganisations(FindProviderOrganisationsRequest1 request)
        {
            var credentials = Echo();
            var criteria = request.FindProviderOrganisationsRequest;
            if (criteria == null || (string.IsNullOrWhiteSpace(criteria.name) && criteria.identifier == null && criteria.taxonomyParam == null && criteria.serviceAddress == null))
            {
                throw NepsMessages.Fault("BUS00100", "Give a name, identifier, service type or service address to search by.");
            }
            var taxonomy = criteria.taxonomyParam == null ? null : criteria.taxonomyParam.Item;
            var found = directory.Data.Organisations.Select(o => o.Record)
                .Where(o => criteria.identifier == null || ProviderDirectory.HasIdentifier(o.identifiers, criteria.identifier.identifierValue))
                .Where(o => ProviderDirectory.NameMatches(criteria.name, ProviderDirectory.OrganisationNames(o)))
                .Where(o => (o.organisationServices ?? new organisationService[0]).Any(s =>
                    (taxonomy == null || ProviderDirectory.Classified(s.serviceClassifications, new[] { taxonomy }))
                    && (criteria.serviceAddress == null || (s.addresses ?? new AddressExtended[0]).Any(a => directory.AddressMatches(criteria.serviceAddress, criteria.proximityData, a)))))
                .Select(o => new findProviderOrganisationDto { identifiers = o.identifiers, providerOrganisationDetails = o.providerOrganisationDetails, organisationServices = o.organisationServices })
                .ToArray();
            return new FindProviderOrganisationsResponse1 { nepsCredentials = credentials, FindProviderOrganisationsResponse = new FindProviderOrganisationsResponse { findProviderOrganisationDtos = found, serviceMessages = NoneFound(found.Length) } };
        }

        public GetProviderOrganisationResponse1 GetProviderOrganisation(GetProviderOrganisationRequest1 request)
        {
            var credentials = Echo();
            var organisation = Organisation(request.GetProviderOrganisationRequest == null ? null : request.GetProviderOrganisationRequest.identifier);
            return new GetProviderOrganisationResponse1 { nepsCredentials = credentials, GetProviderOrganisationResponse = new GetProviderOrganisationResponse { providerOrganisation = organisation.Record } };
        }

        public RefreshProviderOrganisationResponse1 RefreshProviderOrganisation(RefreshProviderOrganisationRequest1 request)
        {
            var credentials = Echo();
            var organisation = Organisation(request.RefreshProviderOrganisationRequest == null ? null : request.RefreshProviderOrganisationRequest.identifier);
            return new RefreshProviderOrganisationResponse1 { nepsCredentials = credentials, RefreshProviderOrganisationResponse = new RefreshProviderOrganisationResponse { providerOrganisation = organisation.Record } };
        }

        /// <summary>
        /// Every organisation holding the HPI-O; none gives an Error message in the response.
        /// </summary>
        public ValidateHPIOResponse1 ValidateHPIO(ValidateHPIORequest1 request)
        {
            var credentials = Echo();
            var identifier = request.ValidateHPIORequest == null ? null : request.ValidateHPIORequest.identifier;
            if (identifier == null || identifier.identifierValue == null || !identifier.identifierValue.StartsWith(ProviderDirectory.HpioQualifier))
            {
                throw NepsMessages.Fault("BUS00100", "ValidateHPIO needs an HPI-O in qualified URI form (" + ProviderDirectory.HpioQualifier + "<HPI-O>).");
            }
            var found = directory.Data.Organisations.Where(o => ProviderDirectory.HasIdentifier(o.Record.identifiers, identifier.identifierValue)).Select(o => o.Record).ToArray();
            var messages = found.Length > 0 ? null
                : NepsMessages.Messages(SeverityType.Error, "BUS00400", "No provider organisation holds " + identifier.identifierValue + ".");
            return new ValidateHPIOResponse1 { nepsCredentials = credentials, ValidateHPIOResponse = new ValidateHPIOResponse { providerOrganisations = found, serviceMessages = messages } };
        }

        public FindProviderIndividualResponse1 FindProviderIndividual(FindProviderIndividualRequest1 request)
        {
            var credentials = Echo();
            var criteria = request.FindProviderIndividualRequest;
            if (criteria == null || (string.IsNullOrWhiteSpace(criteria.firstName) && string.IsNullOrWhiteSpace(criteria.lastName)
                && criteria.identifier == null && criteria.taxonomyParam == null && criteria.serviceAddress == null))
            {
                throw NepsMessages.Fault("BUS00100", "Give a name, identifier, occupation or service address to search by.");
            }
            var taxonomy = criteria.taxonomyParam == null ? null : criteria.taxonomyParam.Item;
            var found = directory.Data.Individuals.Select(i => i.Record)
                .Where(i => criteria.identifier == null || ProviderDirectory.HasIdentifier(i.identifiers, criteria.identifier.identifierValue))
                .Where(i => ProviderDirectory.NameMatches(criteria.firstName, new[] { i.providerIndividualDetails.givenName }))
                .Where(i => ProviderDirectory.NameMatches(criteria.lastName, new[] { i.providerIndividualDetails.lastName }
                    .Concat((i.providerIndividualDetails.individualName ?? new KnownAsName[0]).Select(n => n.knownAsValue))))
                .Where(i => taxonomy == null
                    || (i.individualOccupation ?? new individualOccupation[0]).Any(o => string.Equals(o.occupationClassification.Value, taxonomy, StringComparison.OrdinalIgnoreCase))
                    || (i.orgServiceInfos ?? new organisationServiceIndividual[0]).Any(s => ProviderDirectory.Classified(s.serviceClassifications, new[] { taxonomy })))
                .Where(i => criteria.serviceAddress == null || (i.orgServiceInfos ?? new organisationServiceIndividual[0])
                    .Any(s => (s.address ?? new AddressExtended[0]).Any(a => directory.AddressMatches(criteria.serviceAddress, criteria.proximityData, a))))
                .Select(i => new findProviderIndividualDto
                {
                    identifiers = i.identifiers,
                    providerIndividualDetails = i.providerIndividualDetails,
                    individualOccupation = i.individualOccupation,
                    contactDetails = i.contactDetails,
                    orgServiceInfos = i.orgServiceInfos
                })
                .ToArray();
            return new FindProviderIndividualResponse1 { nepsCredentials = credentials, FindProviderIndividualResponse = new FindProviderIndividualResponse { findProviderIndividualDtos = found, serviceMessages = NoneFound(found.Length) } };
        }

        public GetProviderIndividualResponse1 GetProviderIndividual(GetProviderIndividualRequest1 request)
        {
            var credentials = Echo();
            var identifier = request.GetProviderIndividualRequest == null ? null : request.GetProviderIndividualRequest.identifier;
            var individual = identifier == null ? null : directory.FindIndividual(identifier.identifierValue);
            if (individual == null)
            {
                throw NepsMessages.Fault("BUS00400", "No provider individual holds " + (identifier == null ? "(no identifier)" : identifier.identifierValue) + ".");
            }
            return new GetProviderIndividualResponse1 { nepsCredentials = credentials, GetProviderIndividualResponse = new GetProviderIndividualResponse { providerIndividual = individual.Record } };
        }

        /// <summary>
        /// The organisation's interaction records whose payload scheme and service interface are
        /// among those asked for (an empty list asks for all), targeted at its HPI-O.
        /// </summary>
        public GetInteractionRecordsforProviderOrganisationResponse1 GetInteractionRecordsforProviderOrganisation(GetInteractionRecordsforProviderOrganisationRequest1 request)
        {
            var credentials = Echo();
            var criteria = request.GetInteractionRecordsforProviderOrganisationRequest;
            var organisation = Organisation(criteria == null ? null : criteria.identifier);
            var schemes = criteria.payloadScheme ?? new string[0];
            var interfaces = criteria.serviceInterface ?? new string[0];
            var records = (organisation.Interactions ?? new InteractionEntry[0])
                .Where(i => schemes.Length == 0 || schemes.Contains(i.PayloadScheme))
                .Where(i => interfaces.Length == 0 || interfaces.Contains(i.ServiceInterface))
                .Select(i => new interactionTypeExtended
                {
                    target = ProviderDirectory.HpioUri(organisation.Record),
                    payloadScheme = i.PayloadScheme,
                    serviceInterface = i.ServiceInterface,
                    serviceEndpoint = i.ServiceEndpoint,
                    @delegate = i.Delegate,
                    certRef = (i.CertRefs ?? new CertRefEntry[0]).Where(c => c.Resolve() != null)
                        .Select(c => new ElsCertRefType { useQualifier = c.UseQualifier, qualifiedCertRef = new QualifiedCertRefType { type = c.Type, value = c.Resolve() } })
                        .ToArray()
                })
                .ToArray();
            return new GetInteractionRecordsforProviderOrganisationResponse1 { nepsCredentials = credentials,
                GetInteractionRecordsforProviderOrganisationResponse = new GetInteractionRecordsforProviderOrganisationResponse { elsRecords = records, serviceMessages = NoneFound(records.Length) } };
        }

        /// <summary>
        /// Valid when the organisation has a record with the same target, payload scheme, service
        /// interface and endpoint, and, where the request gives them, the same delegate and
        /// certificates (compared without PEM armour and white space).
        /// </summary>
        public ValidateInteractionRecordResponse1 ValidateInteractionRecord(ValidateInteractionRecordRequest1 request)
        {
            var credentials = Echo();
            var criteria = request.ValidateInteractionRecordRequest;
            var given = criteria == null ? null : criteria.interactionType;
            if (given == null)
            {
                throw NepsMessages.Fault("BUS00100", "ValidateInteractionRecord needs an interaction record.");
            }
            var organisation = criteria.identifier == null ? null : directory.FindOrganisation(criteria.identifier.identifierValue);
            organisation = organisation ?? (given.target == null ? null : directory.FindOrganisation(given.target));
            var valid = organisation != null && string.Equals(given.target, ProviderDirectory.HpioUri(organisation.Record), StringComparison.OrdinalIgnoreCase)
                && (organisation.Interactions ?? new InteractionEntry[0]).Any(i =>
                    i.PayloadScheme == given.payloadScheme && i.ServiceInterface == given.serviceInterface && i.ServiceEndpoint == given.serviceEndpoint
                    && (string.IsNullOrEmpty(given.@delegate) || string.IsNullOrEmpty(i.Delegate) || i.Delegate == given.@delegate)
                    && (given.certRef ?? new ElsCertRefType[0]).Where(c => c.qualifiedCertRef != null && !string.IsNullOrEmpty(c.qualifiedCertRef.value))
                        .All(c => (i.CertRefs ?? new CertRefEntry[0]).Any(r => Bare(r.Resolve()) == Bare(c.qualifiedCertRef.value))));
            return new ValidateInteractionRecordResponse1 { nepsCredentials = credentials, ValidateInteractionRecordResponse = new ValidateInteractionRecordResponse { isValid = valid, isValidSpecified = true } };
        }

        /// <summary>
        /// This operation and the four after it never answer the request. Each one builds a
        /// SYS00400 fault that names the operation and throws it, whatever the request holds, even
        /// though the port type declares a response message for every one of them.
        /// </summary>
        public RefreshProviderIndividualResponse1 RefreshProviderIndividual(RefreshProviderIndividualRequest1 request)
        {
            throw NotProvided("RefreshProviderIndividual");
        }

        public GetCertificateResponse1 GetCertificate(GetCertificateRequest1 request)
        {
            throw NotProvided("GetCertificate");
        }

        public ValidateCertificateResponse1 ValidateCertificate(ValidateCertificateRequest1 request)
        {
            throw NotProvided("ValidateCertificate");
        }

        public GetCacheConfigurationResponse1 GetCacheConfiguration(GetCacheConfigurationRequest1 request)
        {
            throw NotProvided("GetCacheConfiguration");
        }

        public SetCacheConfigurationResponse1 SetCacheConfiguration(SetCacheConfigurationRequest1 request)
        {
            throw NotProvided("SetCacheConfiguration");
        }

        /// <summary>
        /// Checks the caller's credentials and gives them back for the reply header.
        /// </summary>
        private static NepsCredentials Echo()
        {
            // Credentials are only checked for being present. A UserId and HPIO that are given are
            // returned unchanged for the reply header, and nothing in the directory data is
            // consulted about them.
            var credentials = NepsMessages.Credentials();
            return new NepsCredentials { UserId = credentials[0], HPIO = credentials[1] };
        }

        private OrganisationEntry Organisation(identifier identifier)
        {
            var organisation = identifier == null ? null : directory.FindOrganisation(identifier.identifierValue);
            if (organisation == null)
            {
                throw NepsMessages.Fault("BUS00400", "No provider organisation holds " + (identifier == null ? "(no identifier)" : identifier.identifierValue) + ".");
            }
            return organisation;
        }

        private static serviceMessages NoneFound(int count)
        {
            return count > 0 ? null : NepsMessages.Messages(SeverityType.Informational, "BUS00400", "Nothing in the directory matches the request.");
        }

        private static string Bare(string certificate)
        {
            return certificate == null ? null : new string(certificate.Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "")
                .Where(c => !char.IsWhiteSpace(c)).ToArray());
        }

        private static FaultException<serviceMessages> NotProvided(string operation)
        {
            return NepsMessages.Fault("SYS00400", operation + " is not provided by the NEPS stand-in (HIPS.P2P.Resource.Neps does not call it).");
        }
    }
}
