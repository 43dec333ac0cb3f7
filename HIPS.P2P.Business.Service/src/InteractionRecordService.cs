/*
 * Keeps a local store of interaction records (which delegate serves which payload scheme over
 * which service interface for an organisation) in step with the lookup service. Every entry point
 * takes an organisation identifier that must be of the NHSDO type. Records fetched through
 * LookupService are audited, checked for status and then stored by StoreInteractionRecords, which
 * either updates a matching row or links a new one to its existing organisation, delegate, scheme
 * and interface by id. Three per-instance dictionaries keyed by qualified identifier are filled in
 * the constructor and grow as new rows are resolved, so repeated lookups in one batch skip the
 * database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Exception;
using HIPS.P2P.Common.Extensions;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Data.DataAccess.Repository;
using HIPS.P2P.Resource.Hips.Service;
using HIPS.P2P.Resource.Neps.Service;
using HIPS.P2P.Resource.Smd.Service;
using Delegate = HIPS.P2P.Common.Model.Delegate;

namespace HIPS.P2P.Business.Service
{
    public class InteractionRecordService : BusinessServiceBase
    {
        public InteractionRecordService(UserBase userContext) : base(userContext)
        {
            // The caches must be filled before any method runs, because the Resolve methods and
            // the defaults in RetrieveInteractionRecords read them. Each new instance therefore
            // loads every service interface, delegate and payload scheme.
            PopulateKnownItems();
        }

        /// <summary>
        /// Keyed by QualifiedIdentifier. These caches start from the constructor's full table loads
        /// and gain any row a Resolve method finds or creates later.
        /// </summary>
        private Dictionary<string, Delegate> KnownDelegates { get; set; }
        private Dictionary<string, ServiceInterface> KnownServiceInterfaces { get; set; }
        private Dictionary<string, PayloadScheme> KnownPayloadSchemes { get; set; }
        
        /// <summary>
        /// Refreshes the records for the payload schemes this organisation's SMD document channels
        /// use. If no SMD channel or no matching scheme is found, nothing is fetched or stored.
        /// </summary>
        internal void RetrieveInteractionRecordsForDocumentChannelPreferences(ProviderOrganisationIdentifier nhsdo)
        {
            // The IC lookup requires an NHSD URI
            if (nhsdo.ProviderIdentifierTypeId != (int)NationalProviderIdentifierType.NHSDO)
            {
                // Thrown before any database or service call, so a wrong identifier type has no
                // side effects.
                throw new UnsupportedCriteriaException(
                    "RetrieveInteractionRecordsForDocumentChannelPreferences requires the NHSD URI for the organisation.");
            }

            List<DocumentChannel> documentChannels;

            using (var repo = new DocumentChannelRepository(UserContext, true))
            {
                // A channel matches if it has an SMD channel type and belongs to the organisation
                // either directly or through a location whose organisation carries the same NHSDO
                // value. The includes load the channel types with their reference items and
                // formats for the projection below.
                documentChannels = repo.List(
                    c => (c.ChannelTypes.Any(ct => ct.ChannelTypeReferenceItem.Code == "SMD")) &&
                         ((c.ProviderOrganisation != null && c.ProviderOrganisation.ProviderOrganisationIdentifiers.Any(poi => poi.ProviderIdentifierTypeId == (int)NationalProviderIdentifierType.NHSDO && poi.Value == nhsdo.Value)) ||
                          (c.ProviderLocation != null && c.ProviderLocation.ProviderOrganisation.ProviderOrganisationIdentifiers.Any(poi => poi.ProviderIdentifierTypeId == (int)NationalProviderIdentifierType.NHSDO && poi.Value == nhsdo.Value))),
                    c => c.ChannelTypes,
                    c => c.ChannelTypes.Select(ct => ct.ChannelTypeReferenceItem),
                    c => c.ChannelTypes.Select(ct => ct.DocumentFormat));
            }

            // Only SMD channel types count, even on a channel that also has other types. The
            // format name is treated as a payload scheme's qualified identifier. Duplicate names
            // are harmless because they are only used inside Any.
            var documentFormatUris = documentChannels
                .SelectMany(dc => dc.ChannelTypes, (dc, ct) => new {dc, ct})
                .Where(a => a.ct.ChannelTypeReferenceItem.Code == "SMD")
                .Select(a => a.ct.DocumentFormat.Name).ToList();

            if (documentFormatUris.Count > 0)
            {
                List<PayloadScheme> payloadSchemes;
                using (var repo = new PayloadSchemeRepository(UserContext, true))
                {
                    // Matches schemes whose QualifiedIdentifier equals any collected format name,
                    // so unknown format names are dropped silently.
                    payloadSchemes = repo.List(a => documentFormatUris.Any(df => a.QualifiedIdentifier == df));
                }

                if (payloadSchemes.Count > 0)
                {
                    // Passing null for the interfaces makes RetrieveInteractionRecords use only
                    // the SMD TLS interface.
                    RetrieveInteractionRecords(nhsdo, payloadSchemes, null);
                }
            }
        }
        
        /// <summary>
        /// Fetches the organisation's records from the lookup service and stores them. A null
        /// payload scheme list means every known scheme. A null interface list means the known SMD
        /// TLS interface only, and if that interface is not cached the filtered list is empty.
        /// </summary>
        internal void RetrieveInteractionRecords(ProviderOrganisationIdentifier nhsdo, List<PayloadScheme> payloadSchemes, List<ServiceInterface> serviceInterfaces)
        {
            // The IC lookup requires an NHSD URI
            if (nhsdo.ProviderIdentifierTypeId != (int)NationalProviderIdentifierType.NHSDO)
            {
                throw new UnsupportedCriteriaException("RetrieveInteractionRecords requires the NHSD URI for the organisation.");
            }

            if (serviceInterfaces == null)
            {
                // Draws only on the cache, so an interface added to the database by another
                // instance after construction is not seen here.
                serviceInterfaces = KnownServiceInterfaces.Values.Where(a => a.QualifiedIdentifier == "http://ns.electronichealth.net.au/smd/intf/SealedMessageDelivery/TLS/2010").ToList();
            }

            if (payloadSchemes == null)
            {
                payloadSchemes = KnownPayloadSchemes.Values.ToList();
            }

            ActivityResult<List<InteractionRecord>> response = null;
            using (var service = new LookupService(UserContext, OrganisationContext))
            {
                try
                {
                    response = service.GetInteractionRecords(nhsdo, payloadSchemes, serviceInterfaces);
                }
                finally
                {
                    // Runs in finally so the lookup is audited even when GetInteractionRecords
                    // throws, in which case response is still null when it is audited.
                    var auditService = new ResourceAuditService(UserContext);
                    auditService.AuditGetInteractionRecords(service, nhsdo, response);
                }
            }

            // A warning still lets the records be stored. Any status other than OK or Warning logs
            // the messages and returns without touching stored data.
            if (response.Status == ActivityStatus.Warning)
            {
                // E.g. certificate wasn't valid - log and continue anyway
                string warning = string.Format("Warning getting interaction records for {0}", nhsdo.Value);
                Log.Warn(warning, new NepsServiceException(response.Messages));
            }
            else  if (response.Status != ActivityStatus.OK)
            {
                // Don't store the interaction records if something bad is going on
                string error = string.Format("Error getting interaction records for {0}.", nhsdo.Value);
                Log.Error(error, new NepsServiceException(response.Messages));
                return;
            }

            // Stores response.Result as returned. No record is deleted here, so stored records
            // missing from the response stay in place.
            StoreInteractionRecords(nhsdo, response.Result);
        }

        /// <summary>
        /// Returns true only when the certificate validates for the organisation's HPIO and the
        /// delegate, payload scheme and HPIO are all active. The non-short-circuit &amp; evaluates
        /// every part. Any exception, such as no HPIO for the current accessing network, a missing
        /// navigation property or certificate text that cannot be parsed, is logged and gives
        /// false.
        /// </summary>
        internal bool IsActive(InteractionRecord interactionRecord)
        {
            try
            {
                // Check the certificate in the Interaction Record is valid and the source organisation is active
                ProviderOrganisationHpio hpio = interactionRecord.ProviderOrganisation.ProviderOrganisationHpios.FirstOrDefault(a => a.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId);
                // The stored certificate text is converted to UTF-8 bytes and loaded as an X509
                // certificate.
                X509Certificate2 certificate = new X509Certificate2(Encoding.UTF8.GetBytes(interactionRecord.Certificate));
                bool hpioActive = hpio.IsActive();
                bool delegateActive = interactionRecord.Delegate.IsActive;
                bool schemeActive = interactionRecord.PayloadScheme.IsActive;

                return ValidateCertificate(certificate, hpio).Result
                    & delegateActive
                    & schemeActive
                    & hpioActive;
            }
            catch (Exception ex)
            {
                Log.Exception(UserContext, ex, string.Format("Certificate validation failed for InteractionRecordId {0}", interactionRecord.InteractionRecordId));
                return false;
            }
        }

        /// <summary>
        /// Builds an in-memory record that is never saved and never comes from the lookup service.
        /// The delegate is identified by the given HPIO's qualified URI, the scheme and interface
        /// are the fixed TransportResponseDelivery identifiers, and the endpoint comes from
        /// settings.
        /// </summary>
        internal InteractionRecord GetInteractionRecordForTransportResponseDelivery(ProviderOrganisationHpio identifier)
        {
            InteractionRecord record = new InteractionRecord
            {
                ProviderOrganisation = new ProviderOrganisation
                {
                    ProviderOrganisationHpios = new List<ProviderOrganisationHpio> { identifier }
                },
                PayloadScheme = new PayloadScheme { QualifiedIdentifier = "http://ns.electronichealth.net.au/smd/sc/TransportResponseDelivery/2010" },
                ServiceInterface = new ServiceInterface { QualifiedIdentifier = "http://ns.electronichealth.net.au/smd/intf/TransportResponseDelivery/TLS/2010" },
                Delegate = new Delegate { QualifiedIdentifier = identifier.ToQualifiedUri() }
            };

            SettingService settings = new SettingService(UserContext);
            record.ServiceEndpointUri = settings.GetTransportResponseDeliveryServiceEndpointUri();

            return record;
        }

        /// <summary>
        /// Checks each given record with the lookup service. If any fails, it re-fetches only the
        /// schemes and interfaces of the failed records, in one call for the organisation.
        /// </summary>
        internal void ValidateAndRefreshInteractionRecords(ICollection<InteractionRecord> interactionRecords, ProviderOrganisationIdentifier nhsdo)
        {
            // The IC lookup requires an NHSD URI
            if (nhsdo.ProviderIdentifierTypeId != (int)NationalProviderIdentifierType.NHSDO)
            {
                throw new UnsupportedCriteriaException("ValidateAndRefreshInteractionRecords requires the NHSD URI for the organisation.");
            }

            // Keyed by qualified identifier so several failed records sharing a scheme or
            // interface add it once. For example, two failures on the same scheme with different
            // interfaces give one scheme and two interfaces.
            Dictionary<string, PayloadScheme> schemes = new Dictionary<string, PayloadScheme>();
            Dictionary<string, ServiceInterface> interfaces = new Dictionary<string, ServiceInterface>();

            // The interaction records can change regularly, so if we see something dodgy we
            // re-get the up-to-date record for the specific interface / payload scheme.
            bool refreshNeeded = false;
            using (var lookupService = new LookupService(UserContext, OrganisationContext))
            {
                foreach (InteractionRecord interactionRecord in interactionRecords)
                {
                    ActivityResult<bool> response = null;
                    try
                    {
                        // If this throws, the audit still runs and the exception stops the loop,
                        // so no refresh happens for records checked earlier.
                        response = lookupService.ValidateInteraction(interactionRecord);
                    }
                    finally
                    {
                        var auditService = new ResourceAuditService(UserContext);
                        auditService.AuditValidateInteractionRecord(lookupService, interactionRecord, response);
                    }

                    if (!response.Result)
                    {
                        refreshNeeded = true;
                        schemes[interactionRecord.PayloadScheme.QualifiedIdentifier] = interactionRecord.PayloadScheme;
                        interfaces[interactionRecord.ServiceInterface.QualifiedIdentifier] = interactionRecord.ServiceInterface;
                    }
                }
            }

            if (refreshNeeded)
            {
                // The refresh asks for every combination of the collected schemes and interfaces,
                // which can be wider than the exact pairs that failed.
                RetrieveInteractionRecords(nhsdo, schemes.Values.ToList(), interfaces.Values.ToList());
            }
        }

        /// <summary>
        /// Upserts each returned record, using delegate, payload scheme, service interface and
        /// organisation NHSDO value as the match key. The repository is built with autoSave false,
        /// so nothing is persisted until the single Save after the loop.
        /// </summary>
        private void StoreInteractionRecords(ProviderOrganisationIdentifier nhsdo, List<InteractionRecord> interactionRecords)
        {
            using (var repo = new InteractionRecordRepository(UserContext, autoSave: false))
            {
                // Need to make sure the existing records are completely cleared before adding the new, because of
                // a unique constraint on the delegate / payload scheme / interface service.
                // We re-attach them instead if we can, to avoid constantly recreating the databased primary keys
                foreach (var newRecord in interactionRecords)
                {
                    // Matching on the same four parts as the unique constraint means an existing
                    // row is updated in place and keeps its primary key.
                    InteractionRecord existingRecord = repo.Get(
                        a => a.Delegate.QualifiedIdentifier == newRecord.Delegate.QualifiedIdentifier &&
                             a.PayloadScheme.QualifiedIdentifier == newRecord.PayloadScheme.QualifiedIdentifier &&
                             a.ServiceInterface.QualifiedIdentifier == newRecord.ServiceInterface.QualifiedIdentifier &&
                             a.ProviderOrganisation.ProviderOrganisationIdentifiers.Any(b => b.ProviderIdentifierTypeId == (int)NationalProviderIdentifierType.NHSDO && b.Value == nhsdo.Value));

                    if (existingRecord == null)
                    {
                        // Fix the links
                        ResolveTarget(nhsdo, newRecord);
                        ResolveDelegate(nhsdo, newRecord);
                        ResolvePayloadScheme(newRecord);
                        ResolveServiceInterface(newRecord);

                        // By this point each Resolve call has set the foreign key ids and nulled
                        // the navigation properties, so adding the record links it to existing
                        // rows.
                        repo.Add(newRecord);
                    }
                    else
                    {
                        // Update the record
                        existingRecord.Certificate = newRecord.Certificate;
                        // Only the certificate and endpoint are refreshed. The four key parts
                        // already match.
                        existingRecord.ServiceEndpointUri = newRecord.ServiceEndpointUri;
                        repo.Modify(existingRecord);
                    }
                }

                repo.Save();
            }
        }

        /// <summary>
        /// Sets the record's organisation id and clears its navigation property. If nhsdo has no id
        /// yet (zero), it is looked up by NHSDO value with the organisation and its HPIOs included,
        /// and the id and organisation are written back onto nhsdo, so later records in the same
        /// batch skip the query.
        /// </summary>
        private void ResolveTarget(ProviderOrganisationIdentifier nhsdo, InteractionRecord newRecord)
        {
            if (nhsdo.ProviderOrganisationId == 0)
            {
                using (var repo = new ProviderOrganisationIdentifierRepository(UserContext, true))
                {
                    ProviderOrganisationIdentifier orgID = repo.Get(
                        a => a.ProviderIdentifierTypeId == (int) NationalProviderIdentifierType.NHSDO && a.Value == nhsdo.Value,
                        a => a.ProviderOrganisation,
                        a => a.ProviderOrganisation.ProviderOrganisationHpios
                        );

                    if (orgID == null)
                    {
                        // A record cannot be stored for an organisation missing locally, and this
                        // exception stops the whole batch before Save.
                        throw new ItemNotFoundException(string.Format("Organisation with NHSD URI {0} not found in database.", nhsdo.Value));
                    }

                    nhsdo.ProviderOrganisationId = orgID.ProviderOrganisationId;
                    nhsdo.ProviderOrganisation = orgID.ProviderOrganisation;
                }
            }

            newRecord.ProviderOrganisationId = nhsdo.ProviderOrganisationId;
            newRecord.ProviderOrganisation = null;
        }

        /// <summary>
        /// Swaps the record's interface object for its id. It uses the cache first, then the
        /// database, and adds the record's own interface as a new row when none exists. The result
        /// is cached either way.
        /// </summary>
        private void ResolveServiceInterface(InteractionRecord newRecord)
        {
            ServiceInterface serviceInterface;
            if (!KnownServiceInterfaces.TryGetValue(newRecord.ServiceInterface.QualifiedIdentifier, out serviceInterface))
            {
                using (var repo = new ServiceInterfaceRepository(UserContext, true))
                {
                    serviceInterface = repo.Get(a => a.QualifiedIdentifier == newRecord.ServiceInterface.QualifiedIdentifier);
                    if (serviceInterface == null)
                    {
                        serviceInterface = newRecord.ServiceInterface;
                        repo.Add(serviceInterface);
                    }

                    KnownServiceInterfaces[serviceInterface.QualifiedIdentifier] = serviceInterface;
                }
            }

            newRecord.ServiceInterfaceId = serviceInterface.ServiceInterfaceId;
            newRecord.ServiceInterface = null;
        }

        /// <summary>
        /// Works like ResolveServiceInterface, except that an unknown payload scheme is not
        /// created. It throws, and the batch ends before Save.
        /// </summary>
        private void ResolvePayloadScheme(InteractionRecord newRecord)
        {
            PayloadScheme schema;
            if (!KnownPayloadSchemes.TryGetValue(newRecord.PayloadScheme.QualifiedIdentifier, out schema))
            {
                using (var repo = new PayloadSchemeRepository(UserContext, true))
                {                    
                    schema = repo.Get(
                        a => a.QualifiedIdentifier == newRecord.PayloadScheme.QualifiedIdentifier);
                    if (schema == null)
                    {
                        throw new ItemNotFoundException(string.Format("Payload scheme with URI {0} not found.", newRecord.PayloadScheme.QualifiedIdentifier));
                    }

                    KnownPayloadSchemes[schema.QualifiedIdentifier] = schema;
                }
            }

            newRecord.PayloadSchemeId = schema.PayloadSchemeId;
            newRecord.PayloadScheme = null;
        }

        /// <summary>
        /// Works like ResolveServiceInterface for delegates. A delegate that exists neither in the
        /// cache nor in the database is created active, with a generated name and comment.
        /// </summary>
        private void ResolveDelegate(ProviderOrganisationIdentifier nhsdo, InteractionRecord newRecord)
        {
            Delegate dlgt;
            if (!KnownDelegates.TryGetValue(newRecord.Delegate.QualifiedIdentifier, out dlgt))
            {
                using (var repo = new DelegateRepository(UserContext, true))
                {
                    dlgt = repo.Get(a => a.QualifiedIdentifier == newRecord.Delegate.QualifiedIdentifier);

                    if (dlgt == null)
                    {
                        dlgt = newRecord.Delegate;
                        // Set before Add so a delegate created here is treated as active by
                        // IsActive.
                        dlgt.IsActive = true;
                        GenerateNameForDelegate(nhsdo, dlgt);
                        repo.Add(dlgt);
                    }

                    KnownDelegates[dlgt.QualifiedIdentifier] = dlgt;
                }
            }

            newRecord.DelegateId = dlgt.DelegateId;
            newRecord.Delegate = null;
        }

        /// <summary>
        /// Work out a friendly name for this Delegate
        /// </summary>
        private void GenerateNameForDelegate(ProviderOrganisationIdentifier nhsdo, Delegate item)
        {
            Uri uri;

            string qualifiedIdentifier = item.QualifiedIdentifier;
            string hpiOrgUri = "http://ns.electronichealth.net.au/id/hi/hpio/1.0";
            string hpiCspUri = "http://ns.electronichealth.net.au/id/hi/csp/1.0";
            // The length check needs a separator plus exactly 16 characters after the prefix. For
            // example, a prefix of length L followed by "/" and a 16-digit value has length L +
            // 17, and Substring(L + 1) returns those 16 digits.
            if (qualifiedIdentifier.StartsWith(hpiOrgUri) && qualifiedIdentifier.Length == hpiOrgUri.Length + 17)
            {
                // Use the HPIO value
                string hpio = qualifiedIdentifier.Substring(hpiOrgUri.Length + 1);
                item.Name = string.Format("{0} [{1}]", nhsdo.ProviderOrganisation.LegalName, hpio);
            }
            else if (qualifiedIdentifier.StartsWith(hpiCspUri) && qualifiedIdentifier.Length == hpiCspUri.Length + 17)
            {
                // Use the HPIO value
                string hpio = qualifiedIdentifier.Substring(hpiCspUri.Length + 1);
                // The same 16-character test applies to the CSP prefix. Its value is shown under a
                // fixed "CSP" label instead of the organisation's name.
                item.Name = string.Format("CSP [{0}]", hpio);
            }
            else if (Uri.TryCreate(qualifiedIdentifier, UriKind.Absolute, out uri))
            {
                // Use the host from the URI
                item.Name = uri.Host;
            }
            else
            {
                // Fallback
                item.Name = qualifiedIdentifier;
            }

            item.AdditionalComments = string.Format("Created for {0}", nhsdo.ProviderOrganisation.LegalName);
        }

        /// <summary>
        /// Loads the three full tables into dictionaries keyed by QualifiedIdentifier. ToDictionary
        /// throws if two rows share an identifier, and that exception escapes the constructor.
        /// </summary>
        private void PopulateKnownItems()
        {
            using (var repo = new ServiceInterfaceRepository(UserContext, true))
            {
                var interfaces = repo.List();
                KnownServiceInterfaces = interfaces.ToDictionary(k => k.QualifiedIdentifier);
            }

            using (var repo = new DelegateRepository(UserContext, true))
            {
                var delegates = repo.List();
                KnownDelegates = delegates.ToDictionary(k => k.QualifiedIdentifier);
            }

            using (var repo = new PayloadSchemeRepository(UserContext, true))
            {
                var schemes = repo.List();
                KnownPayloadSchemes = schemes.ToDictionary(k => k.QualifiedIdentifier);
            }
        }
        
    }
}
