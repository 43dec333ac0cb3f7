using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Exception;
using HIPS.P2P.Common.Extensions;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Data.DataAccess.Repository;
using HIPS.P2P.Data.DataAccess.Utility;
using CommonProviderEntityTypeKey = HIPS.P2P.Common.ProviderEntityType;
using CommonProviderIdentifierStatus = HIPS.P2P.Common.ProviderIdentifierStatus;
using CommonProviderIdentifierType = HIPS.P2P.Common.NationalProviderIdentifierType;
using ProviderIdentifierStatus = HIPS.P2P.Common.Model.ProviderIdentifierStatus;
using ProviderIdentifierType = HIPS.P2P.Common.Model.ProviderIdentifierType;

namespace HIPS.P2P.Business.Service
{
    /// <summary>
    /// Business service for provider organisations. UserContext and OrganisationContext come from
    /// BusinessServiceBase, and the accessing organisation network in OrganisationContext decides
    /// which HPI-O record belongs to the caller.
    /// </summary>
    public class ProviderOrganisationService : BusinessServiceBase
    {
        /// <summary>
        /// Only forwards the user context to the base class; the service declares no fields of its
        /// own.
        /// </summary>
        public ProviderOrganisationService(UserBase userContext) : base(userContext)
        {
        }

        #region Local Data Management

        /// <summary>
        /// Returns every organisation that has at least one identifier whose type is not HPIO,
        /// NHSDO, ABN or ACN. Identifiers with their status and type, and names with their known-as
        /// type, are eagerly loaded. An organisation carrying only those four types is left out;
        /// for example, one with just an ABN and an HPIO does not appear.
        /// </summary>
        public List<ProviderOrganisation> ListMappedOrganisations()
        {
            // ProviderOrganisationRepository is the one repository type here that also receives
            // OrganisationContext.
            using (var repository = new ProviderOrganisationRepository(UserContext, OrganisationContext))
                return repository.List(
                    o => o.ProviderOrganisationIdentifiers.FirstOrDefault(identifier => identifier.ProviderIdentifierTypeId != (int)CommonProviderIdentifierType.HPIO
                                                                                        && identifier.ProviderIdentifierTypeId != (int)CommonProviderIdentifierType.NHSDO
                                                                                        && identifier.ProviderIdentifierTypeId != (int)CommonProviderIdentifierType.ABN
                                                                                        && identifier.ProviderIdentifierTypeId != (int)CommonProviderIdentifierType.ACN) != null, 
                    o => o.ProviderOrganisationIdentifiers,
                    o => o.ProviderOrganisationIdentifiers.Select(i => i.ProviderIdentifierStatus),
                    o => o.ProviderOrganisationIdentifiers.Select(i => i.ProviderIdentifierType),
                    o => o.ProviderOrganisationNames,
                    o => o.ProviderOrganisationNames.Select(i => i.KnownAsType));
        }

        
        /// <summary>
        /// Adds a local identifier to the organisation that owns the given national identifier. The
        /// checks run in order: the local type code and value must not exist yet, the national
        /// identifier must exist, organisationName must equal that organisation's LegalName
        /// exactly, and the local type must exist, be an organisation type and have no
        /// IdentifierTypeReferenceItemId. Every failure reaches the caller as
        /// ProviderOrganisationIdentifierException.
        /// </summary>
        public void CreateLocalOrganisation(ProviderOrganisationIdentifier localIdentifier, ProviderOrganisationIdentifier nationalIdentifier, string organisationName)
        {
            using(ProviderOrganisationIdentifierRepository organisationIdentifierRepository = new ProviderOrganisationIdentifierRepository(UserContext))
            {
                // The duplicate check matches type code plus value across all organisations, so
                // the same value under a different type code is allowed.
                if(organisationIdentifierRepository.Get(o => o.ProviderIdentifierType.Code == localIdentifier.ProviderIdentifierType.Code && o.Value == localIdentifier.Value,o => o.ProviderIdentifierType)!=null)
                {
                    throw new ProviderOrganisationIdentifierException("The specified local identifier already exists");
                }
                // The organisation is reached through the national identifier row;
                // ProviderOrganisation is included because its id and LegalName are needed below.
                ProviderOrganisationIdentifier oi = organisationIdentifierRepository.Get(o => o.ProviderIdentifierType.Code == nationalIdentifier.ProviderIdentifierType.Code && o.Value == nationalIdentifier.Value, o => o.ProviderIdentifierType, o => o.ProviderOrganisation);

                if(oi==null)
                {
                    throw new ProviderOrganisationIdentifierException("The specified national identifier  does not exist");
                }

                // Plain string comparison: "Clinic A" and "clinic a" differ, and a null
                // organisationName fails against any non-null LegalName.
                if (oi.ProviderOrganisation.LegalName != organisationName)
                {
                    throw new ProviderOrganisationIdentifierException("Validation failure on specified organisation name parameter");
                }

                // Everything inside this block, including the location-typed exceptions below and
                // repository errors from Add, is rethrown as
                // ProviderOrganisationIdentifierException carrying only the original message; the
                // original exception is not attached as the inner exception.
                try
                {
                   
                        using (
                            ProviderIdentifierTypeRepository reposIdeTypeRepository =
                                new ProviderIdentifierTypeRepository(UserContext))
                        {
                            // The type is read again from the database by code to get its id,
                            // entity type and reference link; only Code is read from the caller's
                            // object.
                            ProviderIdentifierType providerIden =
                                reposIdeTypeRepository.Get(o => o.Code == localIdentifier.ProviderIdentifierType.Code);

                            if (providerIden == null)
                            {
                                throw new ProviderOrganisationIdentifierException(
                                    "The Identifier Type that was supplied does not exist");
                            }

                            if (providerIden.ProviderEntityTypeId != (int) CommonProviderEntityTypeKey.Organisation)
                            {
                                throw new ProviderLocationIdentifierException(
                                    "The identifier type that was supplied is not used for organisations");
                            }

                            // A type linked to a reference item is a national type, the same rule
                            // DeleteLocalOrganisation applies, so only unlinked types can be added
                            // here.
                            if (providerIden.IdentifierTypeReferenceItemId != null)
                            {
                                throw new ProviderLocationIdentifierException("The identifier type that was supplied is a national identifier type");
                            }

                            // The new row belongs to the national identifier's organisation and
                            // starts with Active status.
                            organisationIdentifierRepository.Add(new ProviderOrganisationIdentifier
                                                               {
                                                                   ProviderOrganisationId = oi.ProviderOrganisationId,
                                                                   ProviderIdentifierTypeId = providerIden.ProviderIdentifierTypeId,
                                                                   Value = localIdentifier.Value,
                                                                   ProviderIdentifierStatusId = (int)CommonProviderIdentifierStatus.Active
                                                               });
                        }                 
                }
                catch(Exception ex)
                {
                    throw new ProviderOrganisationIdentifierException(ex.Message);
                    }
            }
        }

        /// <summary>
        /// Removes a local identifier after confirming it belongs to the same organisation as the
        /// given national identifier. Both are looked up by type code and value. A missing row, a
        /// local identifier of a national type, or identifiers on different organisations raise
        /// ProviderOrganisationIdentifierException before anything is removed. The national
        /// identifier serves only to supply its organisation id.
        /// </summary>
        public void DeleteLocalOrganisation(ProviderOrganisationIdentifier localIdentifier, ProviderOrganisationIdentifier nationalIdentifier)
        {
            using (ProviderOrganisationIdentifierRepository organisationIdentifierRepository = new ProviderOrganisationIdentifierRepository(UserContext))
            {
                ProviderOrganisationIdentifier oiNational = organisationIdentifierRepository.Get(o => o.ProviderIdentifierType.Code == nationalIdentifier.ProviderIdentifierType.Code && o.Value == nationalIdentifier.Value, o => o.ProviderIdentifierType, o => o.ProviderOrganisation);
                if(oiNational == null)
                {
                    throw new ProviderOrganisationIdentifierException("The specified national identifier parameter does not exist");
                }

                    ProviderOrganisationIdentifier oiLocal = organisationIdentifierRepository.Get(o => o.ProviderIdentifierType.Code == localIdentifier.ProviderIdentifierType.Code && o.Value == localIdentifier.Value, o => o.ProviderIdentifierType);
                    if(oiLocal == null)
                    {
                        throw new ProviderOrganisationIdentifierException("The specified local identifier does not exist");
                    }

                    // A type linked to a reference item counts as national; only local identifiers may be removed.
                    if (oiLocal.ProviderIdentifierType.IdentifierTypeReferenceItemId.HasValue)
                    {
                        throw new ProviderOrganisationIdentifierException("The specified local identifier is of a national identifier type");
                    }

                    // Example: a national identifier on organisation 7 and a local identifier on
                    // organisation 9 stop here, so a caller can only remove identifiers of the
                    // organisation it names.
                    if (oiNational.ProviderOrganisationId != oiLocal.ProviderOrganisationId)
                    {
                        throw new ProviderOrganisationIdentifierException("Provider organisation ID of the natiional and local identifiers do not much!");
                    }

                    // Repository errors from Remove are rethrown as
                    // ProviderOrganisationIdentifierException with the original message only.
                    try
                    {
                        organisationIdentifierRepository.Remove(oiLocal);
                    }
                    catch (Exception ex)
                    {
                        throw new ProviderOrganisationIdentifierException(ex.Message);
                    }
                }
        }

        #endregion

        #region Search

        /// <summary>
        /// Runs the organisation and location probes, then loads the requested entities.
        /// organisation or location may be null to mean no filter on that side, but entities must
        /// not be null. Children are loaded only inside their parent's branch, so asking for
        /// OrganisationName without Organisation, or LocationAddress without Location, quietly
        /// returns nothing for them. limit and skip page organisations, not locations.
        /// </summary>
        public SearchResult Search(ProviderOrganisation organisation, ProviderLocation location, List<Entity> entities, int? limit, int? skip)
        {
            // Throw exception if entity requests are inconsistent (i.e.: no ProviderOrganisation, but one of its children is present).
            if (!ValidateEntities(entities))
                throw new InvalidOperationException("Entity consistency issue, child requires parent");

            // Collections on the result are assigned only when the matching entity is requested; a
            // request without Organisation still runs both searches but fills nothing.
            SearchResult result = new SearchResult();

            // ProviderOrganisation IDs from matched search criteria
            int[] organisationIds = SearchOrganisation(organisation);
            // ProviderLocation IDs from matched search criteria
            int[] locationIds = SearchLocation(location);

            // Retrieve Organisations
            if (entities.Contains(Entity.Organisation))
            {
                // Retrieve Organisations
                result.Organisations = GetOrganisations(organisationIds, locationIds, limit, skip);
                // Identifiers and the caller's network HPI-Os are always attached to returned
                // organisations, whether or not any identifier entity was requested.
                LoadOrganisationIdentifiers(result.Organisations);

                // Retrieve Organisations Names if requested
                if (entities.Contains(Entity.OrganisationName))
                    LoadOrganisationNames(result.Organisations);

                // Retrieve Interaction Records if requested
                if (entities.Contains(Entity.InteractionRecord))
                    result.InteractionRecords = GetInteractionRecords(result.Organisations);

                // Retrieve Channel if requested
                if (entities.Contains(Entity.DocumentChannelPreference))
                    result.DocumentChannelPreferences = GetOrganisationChannels(result.Organisations);

                // Retrieve Locations if requested
                if (entities.Contains(Entity.Location))
                {
                    // Retrieve Locations
                    result.Locations = GetLocations(result.Organisations);

                    // Retrieve Location Addresses if requested
                    if (entities.Contains(Entity.LocationAddress))
                        LoadLocationAddresses(result.Locations);

                    // Retrieve Location Classifications if requested
                    if (entities.Contains(Entity.LocationClassification))
                        LoadLocationClassifications(result.Locations);

                    // Retrieve Location Contacts if requested
                    if (entities.Contains(Entity.LocationContact))
                        LoadLocationContacts(result.Locations);

                    // Retrieve Channel if requested
                    if (entities.Contains(Entity.DocumentChannelPreference))
                        result.DocumentChannelPreferences.AddRange(GetLocationChannels(result.Locations));
                }
            }
            
            // When channels are requested, the list holds organisation channels first, then
            // location channels appended to the same list by the Location branch.
            return result;
        }

        /// <summary>
        /// Loads all names for the given organisations in one query, with KnownAsType, then gives
        /// each organisation the subset with its id. An organisation with no names gets an empty
        /// list rather than null.
        /// </summary>
        private void LoadOrganisationNames(List<ProviderOrganisation> organisations)
        {
            using (ProviderOrganisationNameRepository nameRepository = new ProviderOrganisationNameRepository(UserContext))
            {
                int[] organisationIds = organisations.Select(i => i.ProviderOrganisationId).ToArray();

                List<ProviderOrganisationName> names = nameRepository.List(
                    pon => organisationIds.Contains(pon.ProviderOrganisationId),
                    pon => pon.KnownAsType);

                organisations.ForEach(i => i.ProviderOrganisationNames = names.Where(c => c.ProviderOrganisationId == i.ProviderOrganisationId).ToList());
            }
        }

        /// <summary>
        /// Replaces ProviderOrganisationIdentifiers and ProviderOrganisationHpios on each
        /// organisation with freshly queried rows, using two queries in total. Identifiers include
        /// their type. HPI-Os include status and are kept only for the caller's accessing network,
        /// so an organisation whose HPI-Os are all in other networks ends with an empty HPI-O list.
        /// </summary>
        private void LoadOrganisationIdentifiers(List<ProviderOrganisation> organisations)
        {
            int[] organisationIds = organisations.Select(i => i.ProviderOrganisationId).ToArray();

            // Retrieve Organisation Identifiers
            using (ProviderOrganisationIdentifierRepository identifierRepository = new ProviderOrganisationIdentifierRepository(UserContext))
            {
                List<ProviderOrganisationIdentifier> identifiers = identifierRepository.List(poi => organisationIds.Contains(poi.ProviderOrganisationId),
                poi => poi.ProviderIdentifierType);

                organisations.ForEach(i => i.ProviderOrganisationIdentifiers = identifiers.Where(c => c.ProviderOrganisationId == i.ProviderOrganisationId).ToList());
            }

            using (ProviderOrganisationHpioRepository hpioRepository = new ProviderOrganisationHpioRepository(UserContext))
            {
                List<ProviderOrganisationHpio> hpios = hpioRepository.List(poi => organisationIds.Contains(poi.ProviderOrganisationId),
                    poi => poi.ProviderIdentifierStatus);

                // The network filter runs in memory after HPI-Os of every network for these
                // organisations have been loaded.
                organisations.ForEach(i =>
                                      i.
                                          ProviderOrganisationHpios =
                                              hpios.
                                                  Where(
                                                      c =>
                                                      c.ProviderOrganisationId == i.ProviderOrganisationId &&
                                                      c.AccessingOrganisationNetworkId ==
                                                      OrganisationContext.AccessingOrganisationNetworkId).ToList());
            }
        }

        /// <summary>
        /// Batch-loads addresses with all their lookup values for the given locations in one query
        /// and assigns each location its own subset, empty when it has none.
        /// </summary>
        private void LoadLocationAddresses(List<ProviderLocation> locations)
        {
            using (ProviderLocationAddressRepository addressRepository = new ProviderLocationAddressRepository(UserContext))
            {
                int[] locationIds = locations.Select(i => i.ProviderLocationId).ToArray();

                List<ProviderLocationAddress> addresses = addressRepository.List(
                    pla => locationIds.Contains(pla.ProviderLocationId),
                    pla => pla.ContactPurpose,
                    pla => pla.Suburb,
                    pla => pla.FlatType,
                    pla => pla.LevelType,
                    pla => pla.StreetType,
                    pla => pla.StreetSuffix,
                    pla => pla.PostalDeliveryType,
                    pla => pla.State);

                locations.ForEach(i => i.ProviderLocationAddresses = addresses.Where(c => c.ProviderLocationId == i.ProviderLocationId).ToList());
            }
        }

        /// <summary>
        /// Same batch-and-split pattern as the addresses, with Classification included.
        /// </summary>
        private void LoadLocationClassifications(List<ProviderLocation> locations)
        {
            using (ProviderLocationClassificationRepository classificationRepository = new ProviderLocationClassificationRepository(UserContext))
            {
                int[] locationIds = locations.Select(i => i.ProviderLocationId).ToArray();

                List<ProviderLocationClassification> classifications = classificationRepository.List(
                    plc => locationIds.Contains(plc.ProviderLocationId),
                    plc => plc.Classification);

                locations.ForEach(i => i.ProviderLocationClassifications = classifications.Where(c => c.ProviderLocationId == i.ProviderLocationId).ToList());
            }
        }

        /// <summary>
        /// Same batch-and-split pattern for contacts, including contact type and purpose.
        /// </summary>
        private void LoadLocationContacts(List<ProviderLocation> locations)
        {
            using (ProviderLocationContactRepository contactRepository = new ProviderLocationContactRepository(UserContext))
            {
                int[] locationIds = locations.Select(i => i.ProviderLocationId).ToArray();

                List<ProviderLocationContact> contacts = contactRepository.List(
                    plc => locationIds.Contains(plc.ProviderLocationId),
                    plc => plc.ContactType,
                    plc => plc.ContactPurpose);

                locations.ForEach(i => i.ProviderLocationContacts = contacts.Where(c => c.ProviderLocationId == i.ProviderLocationId).ToList());
            }
        }

        /// <summary>
        /// Returns channels attached to any of the given locations. Channels without a
        /// ProviderLocationId fail the HasValue test before Value is read. Each channel comes with
        /// its channel types, reference items, formats, carriers, proprietary values with their
        /// reference items, and document type.
        /// </summary>
        private List<DocumentChannel> GetLocationChannels(List<ProviderLocation> locations)
        {
            using (DocumentChannelRepository channelRepository = new DocumentChannelRepository(UserContext))
            {
                // Location IDs to join on
                int[] locationIds = locations.Select(i => i.ProviderLocationId).ToArray();

                return channelRepository.List(dc => dc.ProviderLocationId.HasValue && locationIds.Contains(dc.ProviderLocationId.Value),
                     dc => dc.ChannelTypes,
                     dc => dc.ChannelTypes.Select(ct => ct.ChannelTypeReferenceItem),
                     dc => dc.ChannelTypes.Select(ct => ct.DocumentFormat),
                     dc => dc.ChannelTypes.Select(ct => ct.ChannelCarriers),
                     dc => dc.ChannelTypes.Select(ct => ct.ChannelCarriers.Select(cc => cc.ChannelCarrierReferenceItem)),
                     dc => dc.ChannelTypes.Select(ct => ct.ChannelCarriers.Select(cc => cc.ChannelCarrierProprietaryValues)),
                     dc => dc.ChannelTypes.Select(ct => ct.ChannelCarriers.Select(cc => cc.ChannelCarrierProprietaryValues.Select(pv => pv.ReferenceItem))),
                     dc => dc.ChannelTypes.Select(ct => ct.ProprietaryValues),
                     dc => dc.ChannelTypes.Select(ct => ct.ProprietaryValues.Select(pv => pv.ReferenceItem)),
                     dc => dc.DocumentType);
            }
        }

        /// <summary>
        /// Same include list as GetLocationChannels but keyed on ProviderOrganisationId, so a
        /// channel tied only to a location is not returned here.
        /// </summary>
        private List<DocumentChannel> GetOrganisationChannels(List<ProviderOrganisation> organisations)
        {
            using (DocumentChannelRepository channelRepository = new DocumentChannelRepository(UserContext))
            {
                // Organisation IDs to join on
                int[] organisationIds = organisations.Select(i => i.ProviderOrganisationId).ToArray();

                return channelRepository.List(dc => dc.ProviderOrganisationId.HasValue && organisationIds.Contains(dc.ProviderOrganisationId.Value),
                     dc => dc.ChannelTypes,
                     dc => dc.ChannelTypes.Select(ct => ct.ChannelTypeReferenceItem),
                     dc => dc.ChannelTypes.Select(ct => ct.DocumentFormat),
                     dc => dc.ChannelTypes.Select(ct => ct.ChannelCarriers),
                     dc => dc.ChannelTypes.Select(ct => ct.ChannelCarriers.Select(cc => cc.ChannelCarrierReferenceItem)),
                     dc => dc.ChannelTypes.Select(ct => ct.ChannelCarriers.Select(cc => cc.ChannelCarrierProprietaryValues)),
                     dc => dc.ChannelTypes.Select(ct => ct.ChannelCarriers.Select(cc => cc.ChannelCarrierProprietaryValues.Select(pv => pv.ReferenceItem))),
                     dc => dc.ChannelTypes.Select(ct => ct.ProprietaryValues),
                     dc => dc.ChannelTypes.Select(ct => ct.ProprietaryValues.Select(pv => pv.ReferenceItem)),
                     dc => dc.DocumentType);
            }
        }

        /// <summary>
        /// Returns interaction records for the given organisations with delegate, payload scheme
        /// parts, service interface, and the organisation's identifiers with type and status. The
        /// result is a flat list; records are not attached to the organisation objects.
        /// </summary>
        private List<InteractionRecord> GetInteractionRecords(List<ProviderOrganisation> organisations)
        {
            using (InteractionRecordRepository interactionRecordRepository = new InteractionRecordRepository(UserContext))
            {
                // Organisation IDs to join on
                int[] organisationIds = organisations.Select(i => i.ProviderOrganisationId).ToArray();

                return interactionRecordRepository.List(loc => organisationIds.Contains(loc.ProviderOrganisationId),
                     ir => ir.Delegate,
                     ir => ir.PayloadScheme.DocumentType,
                     ir => ir.PayloadScheme.PayloadPackaging,
                     ir => ir.ServiceInterface,
                     ir => ir.ProviderOrganisation.ProviderOrganisationIdentifiers.Select(poi => poi.ProviderIdentifierType),
                     ir => ir.ProviderOrganisation.ProviderOrganisationIdentifiers.Select(poi => poi.ProviderIdentifierStatus));
            }
        }

        #endregion

        #region Search Helpers

        /// <summary>
        /// Builds and executes a search for ProviderLocation Identifiers using the parameters provided in the ProviderOrganisation object hierarchy.
        /// </summary>
        /// <param name="location">ProviderLocation object hierarchy to execute search against</param>
        /// <returns>List of ProviderLocation IDs that matched search criteria</returns>
        private int[] SearchLocation(ProviderLocation location)
        {
            // Handle null hierarchies
            if (location == null)
                return null;

            // Returning null for a null probe lets GetOrganisations tell no filter apart from no
            // match: an empty array from here means the probe ran and matched nothing.
            List<int> locationIds = new List<int>();

            // Each supplied part of the probe adds one expression to criteria; parts left null or
            // empty add nothing, and null fields inside a part act as wildcards.
            using (ProviderLocationRepository locationRepository = new ProviderLocationRepository(UserContext))
            {
                // Define search criteria
                List<Expression<Func<ProviderLocation, bool>>> criteria = new List<Expression<Func<ProviderLocation, bool>>>();

                // ProviderLocation
                if (!string.IsNullOrEmpty(location.Name))
                    criteria.Add(i => i.Name == location.Name);

                // Name and Description are exact matches used only when non-empty, so an empty
                // string is treated the same as null.
                if (!string.IsNullOrEmpty(location.Description))
                    criteria.Add(i => i.Description == location.Description);

                // Identifiers
                if (location.ProviderLocationIdentifiers.Any(i => i != null))
                {
                    // Only the first identifier of the probe is used and later ones are ignored.
                    // The Any guard means an empty or all-null collection adds no criterion, but
                    // the collection itself must not be null.
                    var locationIdentifier = location.ProviderLocationIdentifiers.First();
                    // A null Value or null type Code in the probe makes that half of the test
                    // match anything: Value "123" with Code null matches a location holding "123"
                    // under any identifier type.
                    criteria.Add(o => o.ProviderLocationIdentifiers.Any(i => (i.Value == locationIdentifier.Value || locationIdentifier.Value == null)
                                                          && (i.ProviderIdentifierType.Code == locationIdentifier.ProviderIdentifierType.Code ||
                                                              locationIdentifier.ProviderIdentifierType.Code == null)));
                }

                // Addresses
                if (location.ProviderLocationAddresses.Any(i => i != null))
                {
                    // Only the first address is used. Each lookup probe below adds a criterion
                    // only when its object is set, and a null DisplayName or Code inside it again
                    // matches anything. The field criterion after them is always added, so an
                    // address probe with every field null still keeps only locations that have at
                    // least one address.
                    ProviderLocationAddress address = location.ProviderLocationAddresses.First();

                    // ProviderLocationAddressState
                    if (address.State != null)
                        criteria.Add(o => o.ProviderLocationAddresses.Any(i => i.State.DisplayName == address.State.DisplayName || address.State.DisplayName == null));

                    // ProviderLocationAddressFlatType
                    if (address.FlatType != null)
                        criteria.Add(o => o.ProviderLocationAddresses.Any(i => i.FlatType.DisplayName == address.FlatType.DisplayName || address.FlatType.DisplayName == null));

                    // ProviderLocationAddressLevelType
                    if (address.LevelType != null)
                        criteria.Add(o => o.ProviderLocationAddresses.Any(i => i.LevelType.DisplayName == address.LevelType.DisplayName || address.LevelType.DisplayName == null));

                    // ProviderLocationAddressAddressPurpose
                    if (address.ContactPurpose != null)
                        criteria.Add(o => o.ProviderLocationAddresses.Any(i => i.ContactPurpose.Code == address.ContactPurpose.Code || address.ContactPurpose.Code == null));

                    // ProviderLocationAddressStreetType
                    if (address.StreetType != null)
                        criteria.Add(o => o.ProviderLocationAddresses.Any(i => i.StreetType.DisplayName == address.StreetType.DisplayName || address.StreetType.DisplayName == null));

                    // ProviderLocationAddressStreetSuffix
                    if (address.StreetSuffix != null)
                        criteria.Add(o => o.ProviderLocationAddresses.Any(i => i.StreetSuffix.Code == address.StreetSuffix.Code || address.StreetSuffix.Code == null));

                    // ProviderLocationAddressPostalDeliveryType
                    if (address.PostalDeliveryType != null)
                        criteria.Add(o => o.ProviderLocationAddresses.Any(i => i.PostalDeliveryType.Code == address.PostalDeliveryType.Code || address.PostalDeliveryType.Code == null));

                    // ProviderLocationAddressSuburb
                    if (address.Suburb != null)
                        criteria.Add(o => o.ProviderLocationAddresses.Any(i => (i.Suburb.DisplayName == address.Suburb.DisplayName || address.Suburb.DisplayName == null)
                                                               && (i.Suburb.SubCode == address.Suburb.SubCode || address.Suburb.SubCode == null)));

                    // ProviderLocationAddress Fields
                    criteria.Add(o => o.ProviderLocationAddresses.Any(i =>
                                                         (i.FlatNumber == address.FlatNumber || address.FlatNumber == null)
                                                         && (i.AddressSiteName == address.AddressSiteName || address.AddressSiteName == null)
                                                         && (i.LevelNumber == address.LevelNumber || address.LevelNumber == null)
                                                         && (i.StreetNumber == address.StreetNumber || address.StreetNumber == null)
                                                         && (i.LotNumber == address.LotNumber || address.LotNumber == null)
                                                         && (i.StreetName == address.StreetName || address.StreetName == null)
                                                         && (i.PostalDeliveryNumber == address.PostalDeliveryNumber || address.PostalDeliveryNumber == null)
                                                         && (i.UnstructuredAddressLine == address.UnstructuredAddressLine || address.UnstructuredAddressLine == null)
                                                         && (i.Latitude == address.Latitude || address.Latitude == null)
                                                         && (i.Longitude == address.Longitude || address.Longitude == null)));
                }

                // Contacts
                if (location.ProviderLocationContacts.Any(i => i != null))
                {
                    // Only the first contact is used. ContactType and ContactPurpose are read
                    // without null checks, so the probe must set both objects; leaving their Code
                    // null leaves that part open, and a null Value matches any contact value.
                    ProviderLocationContact contact = location.ProviderLocationContacts.First();

                    // ProviderLocationContactType
                    criteria.Add(o => o.ProviderLocationContacts.Any(i => (i.ContactType.Code == contact.ContactType.Code || contact.ContactType.Code == null)
                                                             && (i.ContactPurpose.Code == contact.ContactPurpose.Code || contact.ContactPurpose.Code == null)
                                                             && (i.Value == contact.Value || contact.Value == null)));
                }

                // Classifications
                if (location.ProviderLocationClassifications.Any(i => i != null))
                {
                    // Only the first classification is used and its Classification must be set;
                    // each of Code, Description, DisplayName and Uri that is null is left out of
                    // the match.
                    ProviderLocationClassification classification = location.ProviderLocationClassifications.First();

                    criteria.Add(o => o.ProviderLocationClassifications.Any(i => (i.Classification.Code == classification.Classification.Code || classification.Classification.Code == null)
                                                                       && (i.Classification.Description == classification.Classification.Description || classification.Classification.Description == null)
                                                                       && (i.Classification.DisplayName == classification.Classification.DisplayName || classification.Classification.DisplayName == null)
                                                                       && (i.Classification.Uri == classification.Classification.Uri || classification.Classification.Uri == null)));
                }

                // Create comprehensive, dynamic lambda expression based on cascading filter criteria
                Expression<Func<ProviderLocation, bool>> dynamicSearchCriteria = criteria.All();
                
                // Execute search
                List<ProviderLocation> searchResults = locationRepository.List(dynamicSearchCriteria);

                // The repository returns full location rows; only their ids are kept for
                // GetOrganisations.
                locationIds.AddRange(searchResults.Select(o => o.ProviderLocationId));
            }

            return locationIds.ToArray();
        }

        /// <summary>
        /// A child entity may be requested only with its parent: Location requires Organisation,
        /// because locations are loaded from the retrieved organisations.
        /// </summary>
        private bool ValidateEntities(List<Entity> entities)
        {
            // Only the Location to Organisation dependency is enforced; deeper children are
            // skipped by Search when their parent is not requested, for example LocationAddress
            // with Organisation but without Location.
            if (entities.Contains(Entity.Location))
                return entities.Contains(Entity.Organisation);

            return true;
        }

        /// <summary>
        /// Builds and executes a search for ProviderOrganisation Identifiers using the parameters provided in the ProviderOrganisation object hierarchy.
        /// </summary>
        /// <param name="organisation">ProviderOrganisation object hierarchy to execute search against</param>
        /// <returns>List of ProviderOrganisation IDs that matched search criteria</returns>
        private int[] SearchOrganisation(ProviderOrganisation organisation)
        {
            // Handle null hierarchies
            if (organisation == null)
                return null;

            // A null probe returns null (no filter) while a probe that matches nothing returns an
            // empty array; GetOrganisations treats the two differently.
            List<int> organisationIds = new List<int>();

            using (ProviderOrganisationRepository organisationRepository = new ProviderOrganisationRepository(UserContext, OrganisationContext))
            {
                // Define searchc criteria
                List<Expression<Func<ProviderOrganisation, bool>>> criteria = new List<Expression<Func<ProviderOrganisation, bool>>>();

                // ProviderOrganisation
                if (!string.IsNullOrEmpty(organisation.LegalName))
                    criteria.Add(i => i.LegalName == organisation.LegalName);

                // LegalName and OrganisationDescription are exact matches used only when
                // non-empty.
                if (!string.IsNullOrEmpty(organisation.OrganisationDescription))
                    criteria.Add(i => i.OrganisationDescription == organisation.OrganisationDescription);

                // Identifiers
                if (organisation.ProviderOrganisationIdentifiers.Any(i => i != null))
                {
                    // Only the first identifier is used. Its ProviderIdentifierType must be set,
                    // because its Code chooses the branch below before any null handling.
                    var organisationIdentifier = organisation.ProviderOrganisationIdentifiers.First();
                    // An HPIO probe is matched against the HPI-O records of the caller's network
                    // instead of the general identifier table; the type code only picks this
                    // branch. A null Value here keeps every organisation that has an HPI-O in that
                    // network.
                    if (organisationIdentifier.ProviderIdentifierType.Code == "HPIO")
                    {
                        criteria.Add(o => o.ProviderOrganisationHpios.Any(i => (i.Value == organisationIdentifier.Value || organisationIdentifier.Value == null)
                                                                        && i.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId));
                    }
                    else
                    {
                        // Other types match value and type code with null as wildcard; for
                        // example, Code "ABN" with Value null keeps every organisation holding any
                        // ABN row.
                        criteria.Add(o => o.ProviderOrganisationIdentifiers.Any(i => (i.Value == organisationIdentifier.Value || organisationIdentifier.Value == null)
                                                                          && (i.ProviderIdentifierType.Code == organisationIdentifier.ProviderIdentifierType.Code ||
                                                                              organisationIdentifier.ProviderIdentifierType.Code == null)));
                    }
                }

                // Names
                if (organisation.ProviderOrganisationNames.Any(i => i != null))
                {
                    // Only the first name is used. KnownAsType is optional, while the Value
                    // criterion is always added, so even a name probe with null Value keeps only
                    // organisations that have at least one name.
                    ProviderOrganisationName organisationName = organisation.ProviderOrganisationNames.First();

                    // ProviderOrganisationNameKnownAsType
                    if (organisationName.KnownAsType != null)
                        criteria.Add(o => o.ProviderOrganisationNames.Any(i => i.KnownAsType.Code == organisationName.KnownAsType.Code || organisationName.KnownAsType.Code == null));

                    // ProviderOrganisationName's Value
                    criteria.Add(o => o.ProviderOrganisationNames.Any(i => (i.Value == organisationName.Value || organisationName.Value == null)));
                }

                // Create comprehensive, dynamic lambda expression based on cascading filter criteria
                Expression<Func<ProviderOrganisation, bool>> dynamicSearchCriteria = criteria.All();

                // Execute search
                List<ProviderOrganisation> searchResults = organisationRepository.List(dynamicSearchCriteria);
                
                organisationIds.AddRange(searchResults.Select(o => o.ProviderOrganisationId));
            }
            
            return organisationIds.ToArray();
        }

        /// <summary>
        /// Pages organisations reached through their locations, so an organisation with no location
        /// rows is never returned whatever the filters. A null id array means no filter on that
        /// side. Example: organisation ids [3, 5], location ids null, skip 1, limit 1: locations of
        /// 3 and 5 are read, their organisations ordered by id and de-duplicated give 3, 5, and
        /// paging keeps only 5.
        /// </summary>
        private List<ProviderOrganisation> GetOrganisations(int[] organisationIds, int[] locationIds, int? limit, int? skip)
        {
            // Determine if array should be considered initialised (will always have a value, possibly 0)
            bool noOrg = EnsureNotNull(ref organisationIds);
            // Both arrays are normalised before the query so the expression never reads a null
            // array. An empty array that came from a search with no matches keeps its flag false
            // and so filters every row out.
            bool noLoc = EnsureNotNull(ref locationIds);

            // The repository returns a loaded list, so OrderBy, Distinct, Skip and Take run in
            // memory. Distinct removes organisations repeated once per matching location, by the
            // entity's own equality.
            using (ProviderLocationRepository locationRepository = new ProviderLocationRepository(UserContext))
            {
                // LINQ Complication: ProviderOrganisation table does not contain a reference to ProviderLocation table.
                // LINQ Situation: See expression for explanation.
                IEnumerable<ProviderOrganisation> organisations = locationRepository.List(loc => (noOrg || organisationIds.Contains(loc.ProviderOrganisationId)) && (noLoc || locationIds.Contains(loc.ProviderLocationId)), pl => pl.ProviderOrganisation).Select(i => i.ProviderOrganisation).OrderBy(i => i.ProviderOrganisationId).Distinct();

                // Take into account pagination
                if (skip.HasValue)
                    organisations = organisations.Skip(skip.Value);
                // Skip is applied before Take: skip 20 and limit 10 return items 21 to 30 of the
                // ordered list, and a limit of 0 returns nothing.
                if (limit.HasValue)
                    organisations = organisations.Take(limit.Value);

                return organisations.ToList();
            }
        }

        /// <summary>
        /// Loads every location of the given organisations, not only those matched by the location
        /// probe, with identifier types and statuses, then links each location to its organisation
        /// object from the list.
        /// </summary>
        private List<ProviderLocation> GetLocations(List<ProviderOrganisation> organisations)
        {
            using (ProviderLocationRepository locationRepository = new ProviderLocationRepository(UserContext))
            {
                // Organisation IDs to join on
                int[] organisationIds = organisations.Select(i => i.ProviderOrganisationId).ToArray();

                // The in-memory join below uses Single, so each organisation id must appear
                // exactly once in organisations.
                List<ProviderLocation> locations = locationRepository.List(loc => organisationIds.Contains(loc.ProviderOrganisationId),
                     loc => loc.ProviderLocationIdentifiers.Select(pli => pli.ProviderIdentifierType),
                     loc => loc.ProviderLocationIdentifiers.Select(pli => pli.ProviderIdentifierStatus));

                // Manually do a join due to no navigation properties between ProviderOrganisation and ProviderLocation
                foreach (var location in locations)
                    location.ProviderOrganisation = organisations.Single(o => o.ProviderOrganisationId == location.ProviderOrganisationId);

                return locations;
            }
        }

        /// <summary>
        /// Returns true and swaps in an empty array when given null, and false otherwise; the ref
        /// parameter lets the caller keep using the same variable in its query.
        /// </summary>
        private bool EnsureNotNull(ref int[] array)
        {
            if (array == null)
            {
                array = new int[0]; // Initialise
                return true;
            }

            return false;
        }

        #endregion

        #region Identifier Validation Helpers

        /// <summary>
        /// Gets a validated Provider Organisation. If validation is required, then it will be attempted. Will throw exceptions that must be caught for foreseeable failures.
        /// </summary>
        public ActivityResult<ProviderOrganisation> GetValidatedProviderOrganisation(ProviderOrganisationIdentifier identifier)
        {
            ProviderOrganisation localOrganisation;
            // An HPIO identifier becomes an HPI-O probe for the caller's network and is matched in
            // the HPI-O records; any other type is matched in the general identifier table. Both
            // lookups leave out organisations that are not in subscription.
            if (identifier.ProviderIdentifierType.Code == "HPIO")
            {
                var hpio = new ProviderOrganisationHpio();
                hpio.AccessingOrganisationNetworkId = OrganisationContext.AccessingOrganisationNetworkId;
                hpio.Value = identifier.Value;
                localOrganisation = GetLocalProviderOrganisation(hpio);
            }
            else
                localOrganisation = GetLocalProviderOrganisation(identifier);


            // Not found also covers an organisation that exists but is not in subscription.
            if (localOrganisation == null)
                throw new ItemNotFoundException(string.Format("Unable to retrieve validated Provider Organisation with '{0}' Identifier '{1}'. Item could not be found.", identifier.ProviderIdentifierType.Code, identifier.Value));

            // Validation, refresh and the alert and warning checks all happen in the private
            // overload that takes the organisation.
            return GetValidatedProviderOrganisation(localOrganisation);
        }

        /// <summary>
        /// Gets a validated Provider Organisation. If validation is required, then it will be attempted. Will throw exceptions that must be caught for foreseeable failures.
        /// </summary>
        internal ActivityResult<ProviderOrganisation> GetValidatedProviderOrganisation(ProviderOrganisationHpio hpio)
        {
            // The lookup uses the probe's own AccessingOrganisationNetworkId, so the caller must
            // set it.
            ProviderOrganisation localOrganisation = GetLocalProviderOrganisation(hpio);

            if (localOrganisation == null)
                throw new ItemNotFoundException(string.Format("Unable to retrieve validated Provider Organisation with HPIO '{0}'. Item could not be found.", hpio.Value));

            return GetValidatedProviderOrganisation(localOrganisation);
        }

        /// <summary>
        /// Retrieves the local Hpio record for the Provider Organisation using an alternate non-Hpio identifier
        /// </summary>
        internal ProviderOrganisationHpio GetLocalProviderOrganisationHpio(ProviderOrganisationIdentifier identifier)
        {
            // Two lookups: the identifier row by value and type code, then the HPI-O of that row's
            // organisation in the caller's network. A missing identifier raises
            // ItemNotFoundException, while an organisation without an HPI-O in this network gives
            // null.
            using (ProviderOrganisationIdentifierRepository opiRepository = new ProviderOrganisationIdentifierRepository(UserContext))
            using (ProviderOrganisationHpioRepository pihRepository = new ProviderOrganisationHpioRepository(UserContext))
            {
                // First find the related HPI-O using the current identifier
                ProviderOrganisationIdentifier alternateIdentifier = opiRepository.Get(i => i.Value == identifier.Value && i.ProviderIdentifierType.Code == identifier.ProviderIdentifierType.Code, i => i.ProviderIdentifierType);

                if (alternateIdentifier == null)
                    throw new ItemNotFoundException(string.Format("Unable to retrieve Provider Organisation '{0}' Identifier '{1}'. Item could not be found.", identifier.ProviderIdentifierType.Code, identifier.Value));

                // Then obtain the body of the HPI-O
                return pihRepository.Get(i => i.ProviderOrganisationId == alternateIdentifier.ProviderOrganisationId && i.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId, i => i.ProviderIdentifierStatus);
            }
        }

        /// <summary>
        /// Retrieves the local Hpio record for the Provider Organisation using its Hpio value
        /// </summary>
        internal ProviderOrganisationHpio GetLocalProviderOrganisationHpio(ProviderOrganisationHpio hpio)
        {
            using (ProviderOrganisationHpioRepository pihRepository = new ProviderOrganisationHpioRepository(UserContext))
            {
                // Matches by value within the caller's network only, returning null when absent.
                return pihRepository.Get(i => i.Value == hpio.Value && i.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId, i => i.ProviderIdentifierStatus);
            }
        }

        /// <summary>
        /// Retrieves the local Hpio record from the specified Uri
        /// </summary>
        internal ProviderOrganisationHpio GetHpio(string uri)
        {
            using (ProviderOrganisationHpioRepository pihRepository = new ProviderOrganisationHpioRepository(UserContext))
            {
                // Takes the text after the last slash: "x/y/12345" gives "12345", "x/y/" gives an
                // empty string, and text with no slash is used whole because LastIndexOf returns
                // -1.
                string hpio = uri.Substring(uri.LastIndexOf("/") + 1);
                return pihRepository.Get(i => i.Value == hpio && i.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId, i => i.ProviderIdentifierStatus);
            }
        }

        /// <summary>
        /// Retrieves the local Provider Organisation record the specified Uri. NOTE: By default this *will* filter out Provider Organisations not marked as subscribers.
        /// </summary>
        internal ProviderOrganisation GetLocalProviderOrganisation(string uri, bool excludeInactive = true)
        {
            using (ProviderOrganisationRepository porRepository = new ProviderOrganisationRepository(UserContext, OrganisationContext))
            {
                // Same last-segment rule as GetHpio, but here the HPI-O is matched on value alone,
                // across every network.
                string hpio = uri.Substring(uri.LastIndexOf("/") + 1);
                // The condition reduces to !excludeInactive || IsInSubscription: by default only
                // subscribed organisations are returned, and passing false returns any.
                return porRepository.Get(po => (!excludeInactive || (excludeInactive && po.IsInSubscription)) && po.ProviderOrganisationHpios.Any(poh => poh.Value == hpio));
            }
        }

        /// <summary>
        /// Validates a provider organisation HPIO via Neps.
        /// </summary>
        internal ProviderOrganisationHpio ValidateProviderOrganisationHpioViaNeps(ProviderOrganisationHpio hpio)
        {
            // Sends one HPI-O to the national lookup and returns the validated record, the
            // unchanged input or null. On OK with a result, the lookup's record is returned with
            // Active status and the caller's network. If the call ends with any message at all,
            // null is returned even after a result was taken. A non-OK status with no messages
            // returns the input as given.
            using (HIPS.P2P.Resource.Neps.Service.LookupService lookupService = new Resource.Neps.Service.LookupService(UserContext, OrganisationContext))
            {
                // Attempt Validation
                ActivityResult<ProviderOrganisationHpio> hpioValidation = null;
                // The audit runs in finally, so it happens even when ValidateHpio throws; it then
                // receives a null result and the exception continues to the caller.
                try
                {
                    hpioValidation = lookupService.ValidateHpio(hpio, GetMappingContext());
                }
                finally
                {
                    new ResourceAuditService(UserContext).AuditValidateHpio(lookupService, hpio, hpioValidation);
                }

                // Process Validation Result
                if (hpioValidation.Result != null && hpioValidation.Status == ActivityStatus.OK)
                {
                    hpio = hpioValidation.Result; // This variable will eventually be saved and returned
                    hpio.ProviderIdentifierStatusId = (int)CommonProviderIdentifierStatus.Active;
                    hpio.AccessingOrganisationNetworkId = OrganisationContext.AccessingOrganisationNetworkId; // Update Return Record
                }

                if (hpioValidation.Messages.Count > 0)
                    hpio = null; // If there is an error, set the result back to null so we don't save this potentially erroneous record
            }

            return hpio;
        }

        /// <summary>
        /// Gets the local Hpio record from the local Provider Organisation.
        /// </summary>
        internal ProviderOrganisationHpio GetLocalProviderOrganisationHpio(ProviderOrganisation organisation)
        {
            // A non-empty in-memory collection is used as it stands: the HPI-O for this network is
            // taken from it, or null if none matches, with no database query. SingleOrDefault
            // throws if two entries share the caller's network.
            if (organisation.ProviderOrganisationHpios != null && organisation.ProviderOrganisationHpios.Count > 0)
            {
                // Get the HPI-O identifier from the data structure
                return organisation.ProviderOrganisationHpios.SingleOrDefault(poi => poi.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId);
            }
            
            // HPI-O missing from data structure. Search for it.
            using (ProviderOrganisationHpioRepository pihRepository = new ProviderOrganisationHpioRepository(UserContext))
            {
                // Reached for a null or empty collection; the stored HPI-O for this organisation
                // and network is read with its status.
                return pihRepository.Get(poi => poi.ProviderOrganisationId == organisation.ProviderOrganisationId && poi.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId, poi => poi.ProviderIdentifierStatus);
            }
        }

        /// <summary>
        /// A null HPI-O is not an alert; otherwise the record's HasUnresolvedAlert decides.
        /// </summary>
        private bool CheckIfHpioHasUnresolvedExceptionsAlerts(ProviderOrganisationHpio hpio)
        {
            if (hpio == null)
                return false;

            // If HPI-O has an unresolved exception/alert, return true.
            return hpio.HasUnresolvedAlert();
        }

        /// <summary>
        /// Null counts as no warning; a deactivated or retired HPI-O leads to a warning message in
        /// GetValidatedProviderOrganisation rather than an exception.
        /// </summary>
        private bool CheckIfHpioHasWarningStatus(ProviderOrganisationHpio hpio)
        {
            if (hpio == null)
                return false;

            // If HPI-O has a deactivated or retired status, return true.
            return hpio.IsDeactivated() || hpio.IsRetired();
        }

        #endregion

        #region Updating/Validation Algorithms

        /// <summary>
        /// Updates a provider organisation from Neps. This method should only be called if validation is required. Will return a null response if Neps validation fails.
        /// </summary>
        private ProviderOrganisation GetProviderOrganisationFromNeps(ProviderOrganisation organisation)
        {
            // Works on the organisation in memory and returns that same object or null. The HPI-O
            // checked is the stored one for this network; without one, an HPI-O is acquired
            // through the organisation's NHSDO identifier. Known-valid HPI-Os skip national
            // validation, and others are validated and their result put into the collection.
            // Nothing is written to the database here; SaveOrganisationValidationSuccess does that
            // afterwards.
            ProviderOrganisationHpio localHpio = GetLocalProviderOrganisationHpio(organisation);
            ProviderOrganisationHpio nationalHpio = null;

            using (HIPS.P2P.Resource.Neps.Service.LookupService lookupService = new Resource.Neps.Service.LookupService(UserContext, OrganisationContext))
            {
                // If there is no HPI-O available, attempt acquisition
                if (localHpio == null)
                {
                    // No HPI-O available and no internal identifier, abort
                    ProviderOrganisationIdentifier internalIdentifier = GetLocalNhsdoProviderOrganisationIdentifier(organisation);
                    // With no stored HPI-O and no NHSDO identifier there is nothing to look the
                    // organisation up with.
                    if (internalIdentifier == null) // Should not occur. Should be caught by earlier validations
                        throw new IdentifierAcquisitionException("The Provider Organisation's HPI-O could not be obtained from the national system.");

                    // Attempt HPI-O acquisition
                    ActivityResult<ProviderOrganisation> acquisitionAttempt = null;
                    // As in the other lookups, the audit in finally records the attempt even when
                    // the call throws.
                    try
                    {
                        acquisitionAttempt = lookupService.GetProviderOrganisation(internalIdentifier);
                    }
                    finally
                    {
                        new ResourceAuditService(UserContext).AuditGetProviderOrganisation(lookupService, internalIdentifier, acquisitionAttempt);
                    }

                    // Acquisition counts only for an OK result that carries HPI-Os; otherwise
                    // nationalHpio stays null and the method returns null.
                    if (acquisitionAttempt.Result != null && acquisitionAttempt.Status == ActivityStatus.OK && !acquisitionAttempt.Result.ProviderOrganisationHpios.IsNullOrEmpty())
                    {
                        // Single throws if the national record holds more than one HPI-O;
                        // GetValidatedProviderOrganisation catches that, logs it and treats it as
                        // a failed validation.
                        nationalHpio = acquisitionAttempt.Result.ProviderOrganisationHpios.Single();
                        // The legal name arrives on the organisation result, so it is copied onto
                        // the HPI-O, where SaveOrganisationValidationSuccess reads it.
                        nationalHpio.LegalName = acquisitionAttempt.Result.LegalName;
                    }
                }
                else nationalHpio = localHpio;

                // Update Hpio if not null, and return updated Provider Organisation if neps validation was correct.
                // If @nationalHpio is null, then the HPI-O could not be acquired via local data or Neps
                if (nationalHpio != null)
                {
                    // Infinite loop caused if NEPS always brings back a warning
                    if (new SettingService(UserContext).GetKnownValidHpios().Contains(nationalHpio.Value)) // See if this HPI-O is in the known valid list
                    {
                        // Known-valid HPI-Os skip the national call and get a fresh
                        // validation date, which stops repeated revalidation when the national
                        // service keeps answering with a warning. An acquired HPI-O is added to
                        // the organisation as active. The date is set on the in-memory
                        // record only.
                        if (localHpio == null)
                        {
                            // An acquired HPI-O is new, so it gets the caller's network and a
                            // status carrying only Code "A"; the status id is resolved from that
                            // code when saving.
                            nationalHpio.AccessingOrganisationNetworkId = OrganisationContext.AccessingOrganisationNetworkId;
                            nationalHpio.ProviderIdentifierStatus = new ProviderIdentifierStatus { Code = "A" };
                            organisation.ProviderOrganisationHpios.Add(nationalHpio);
                        }
                        nationalHpio.DateLastValidated = DateTime.Now; // If it is, then just take its value and update the date last validated (so the system won't try to validate again)
                        return organisation;
                    }
                    else
                    {
                        // Not in the known-valid list, so the national validation runs, and the
                        // audit in finally records it even if it throws.
                        ActivityResult<ProviderOrganisationHpio> hipsValidation = null;
                        try
                        {
                            hipsValidation = lookupService.ValidateHpio(nationalHpio, GetMappingContext());
                        }
                        finally
                        {
                            new ResourceAuditService(UserContext).AuditValidateHpio(lookupService, nationalHpio, hipsValidation);
                        }

                        // Organisations have one HPI-O per OrganisationNetwork
                        if (hipsValidation.Result != null)
                        {
                            // A non-null result gets the caller's network and status code "A"
                            // whatever Status says, then replaces any in-memory HPI-O with the
                            // same value.
                            hipsValidation.Result.AccessingOrganisationNetworkId = OrganisationContext.AccessingOrganisationNetworkId;
                            hipsValidation.Result.ProviderIdentifierStatus = new ProviderIdentifierStatus { Code = "A" };

                            // Remove old Hpio from local DB Provider Organisation object if it's there
                            ProviderOrganisationHpio existingHpio = null;
                            // Only the last entry with a matching value is remembered and removed;
                            // entries with other values stay.
                            foreach (ProviderOrganisationHpio currentHpio in organisation.ProviderOrganisationHpios)
                            {
                                if (currentHpio.Value == hipsValidation.Result.Value)
                                    existingHpio = currentHpio;
                            }

                            // The old entry is removed before Status is checked, so a result whose
                            // status is neither OK nor Warning leaves the collection without that
                            // HPI-O and the method returns null.
                            if (existingHpio != null)
                                organisation.ProviderOrganisationHpios.Remove(existingHpio);

                            // Process Validation Result
                            if (hipsValidation.Status == ActivityStatus.OK) // No warning messages, the server has returned a fully validated HPI-O now add back to collection
                            {
                                organisation.ProviderOrganisationHpios.Add(hipsValidation.Result);
                                return organisation;
                            }
                            else if (hipsValidation.Status == ActivityStatus.Warning) // The neps server has returned a warning message, add back to the list of hpios, then verify if the system should continue to do business with the hpio 
                            {
                                // On Warning the result is added back either way, but the
                                // organisation is returned only when HasAlertResolved is true;
                                // otherwise control falls through to null.
                                organisation.ProviderOrganisationHpios.Add(hipsValidation.Result);
                                if (hipsValidation.Result != null && hipsValidation.Result.HasAlertResolved())
                                    return organisation;
                            }
                        }
                    }
                }
            }

            // Any other conditions mean failure
            return null;
        }

        /// <summary>
        /// Updates local Provider Organisation records to indicate validation failure.
        /// </summary>
        private void SaveOrganisationValidationFailure(ProviderOrganisation localOrganisation, CommonProviderIdentifierStatus providerIdentifierStatus)
        {

            // Writes the failure status onto the organisation's HPIO-type row in the general
            // identifier table, not onto the per-network HPI-O record. The status argument is the
            // enum value cast to its id, such as UnresolvedAlert_Send after a failed lookup.
            using (ProviderOrganisationIdentifierRepository opiRepository = new ProviderOrganisationIdentifierRepository(UserContext))
            {
                // Update HPI-O
                var organisationIdentifier = opiRepository.Get(pii => pii.ProviderOrganisationId == localOrganisation.ProviderOrganisationId && pii.ProviderIdentifierTypeId == (int)HIPS.P2P.Common.NationalProviderIdentifierType.HPIO, pii => pii.ProviderIdentifierType);
                if (organisationIdentifier == null)
                    return;// We silently exit here instead of throwing an error because we want to notify the end-user about the erroneous HPI-O.
                
                organisationIdentifier.ProviderIdentifierStatusId = (int)providerIdentifierStatus;
                
                opiRepository.Modify(organisationIdentifier);
            }
        }

        /// <summary>
        /// Updates local Provider Organisation records to indicate validation success.
        /// Assumes RAC Neps Call Flow.
        /// </summary>
        private void SaveOrganisationValidationSuccess(ProviderOrganisation localOrganisation, ProviderOrganisation nationalOrganisation)
        {
            // Prepare data structures from search results
            ProviderOrganisationHpio nationalHpio = GetLocalProviderOrganisationHpio(nationalOrganisation);

            // Begin a transaction so that a failed HIPS DB update is rolled back
            using (TransactionScope transaction = new TransactionScope())
            {
                // nationalHpio comes from the national organisation's in-memory HPI-Os for this
                // network, as left by GetProviderOrganisationFromNeps. The repositories are opened
                // inside the TransactionScope, and the conflict exception below or an early return
                // leaves the scope without Complete when it is disposed.
                using (ProviderOrganisationRepository organisationRepository = new ProviderOrganisationRepository(UserContext, OrganisationContext))
                using (ProviderOrganisationIdentifierRepository organisationIdentifierRepository = new ProviderOrganisationIdentifierRepository(UserContext))
                using (ChangeRepository changeRepository = new ChangeRepository(UserContext))
                using (ProviderIdentifierStatusRepository identifierStatusRepository = new ProviderIdentifierStatusRepository(UserContext))
                using (ProviderOrganisationHpioRepository hpioRepository = new ProviderOrganisationHpioRepository(UserContext))
                {
                    // Ensure that the organisation being validated from the NPDR is not already created locally
                    if (nationalHpio != null)
                        if (hpioRepository.Get(poi => poi.ProviderOrganisationId != localOrganisation.ProviderOrganisationId && poi.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId && poi.Value == nationalHpio.Value) != null)
                            throw new IdentifierValidationException("The Provider Organisation's HPI-O was successfully validated via the national system, but is currently recorded as being assigned to a different Provider Organisation.");
                    
                    // Check if there is currently a HPI-O recorded in the local database
                    ProviderOrganisationHpio existingHpio = hpioRepository.Get(poi => poi.ProviderOrganisationId == localOrganisation.ProviderOrganisationId && poi.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId);

                    // Nothing to update when neither a local nor a national HPI-O exists
                    if (existingHpio == null && nationalHpio == null)
                        return;

                    // A new object has ProviderOrganisationId 0, which the persist step uses to
                    // choose Add over Modify.
                    if (existingHpio == null)
                        existingHpio = new ProviderOrganisationHpio(); // Initialise

                    // Import updates
                    existingHpio.Value = nationalHpio.Value;
                    // The status id is found by code, so an in-memory status carrying only Code
                    // "A" is mapped to its stored row here.
                    existingHpio.ProviderIdentifierStatusId = identifierStatusRepository.Get(i => i.Code == nationalHpio.ProviderIdentifierStatus.Code).ProviderIdentifierStatusId;
                    existingHpio.AccessingOrganisationNetworkId = OrganisationContext.AccessingOrganisationNetworkId;
                    existingHpio.ABN = nationalHpio.ABN;
                    existingHpio.ACN = nationalHpio.ACN;
                    existingHpio.LegalName = nationalHpio.LegalName;
                    // Setting DateLastValidated to now restarts the validity period that
                    // CheckIfHpioRequiresValidation measures.
                    existingHpio.DateLastValidated = DateTime.Now;

                    // Persist updates
                    if (existingHpio.ProviderOrganisationId == 0)
                    {
                        // Example: local organisation 12 with no stored HPI-O gets a new row
                        // linked to 12; one with an existing row has that row modified in place
                        // with the national values.
                        existingHpio.ProviderOrganisationId = localOrganisation.ProviderOrganisationId;
                        hpioRepository.Add(existingHpio);
                    }
                    else
                        hpioRepository.Modify(existingHpio);

                    // Change Log
                    Change change = new Change();
                    // Each successful save logs one Modify change for the organisation, whether
                    // the HPI-O row was added or modified.
                    change.ChangeTypeId = (int)Common.ChangeType.Modify;
                    change.ProviderOrganisationId = localOrganisation.ProviderOrganisationId;
                    changeRepository.Add(change);
                }

                // Transaction will auto-rollback if this isn't called
                transaction.Complete();
            }
        }

        /// <summary>
        /// Retrieves the local Provider Organisation record. NOTE: By default this *will* filter out Provider Organisations not marked as subscribers.
        /// </summary>
        private ProviderOrganisation GetLocalProviderOrganisation(ProviderOrganisationIdentifier identifier, bool excludeInactive = true)
        {
            // Matches an organisation by identifier type code and value in the general identifier
            // table, eagerly loading identifier types with their identifier and entity types,
            // identifier statuses, and HPI-O statuses. With excludeInactive left true,
            // unsubscribed organisations are not found.
            using (ProviderOrganisationRepository localOrganisationRepository = new ProviderOrganisationRepository(UserContext, OrganisationContext))
                return localOrganisationRepository.Get(po => (!excludeInactive || (excludeInactive && po.IsInSubscription)) &&
                                                              po.ProviderOrganisationIdentifiers.Any(poi => poi.ProviderIdentifierType.Code == identifier.ProviderIdentifierType.Code && poi.Value == identifier.Value),
                                                        po => po.ProviderOrganisationIdentifiers.Select(poi => poi.ProviderIdentifierType),
                                                        po => po.ProviderOrganisationIdentifiers.Select(poi => poi.ProviderIdentifierType.IdentifierType),
                                                        po => po.ProviderOrganisationIdentifiers.Select(poi => poi.ProviderIdentifierType.ProviderEntityType),
                                                        po => po.ProviderOrganisationIdentifiers.Select(poi => poi.ProviderIdentifierStatus),
                                                        po => po.ProviderOrganisationHpios.Select(poh => poh.ProviderIdentifierStatus));
        }

        /// <summary>
        /// Matches on the HPI-O value and the probe's own network, so a probe carrying another
        /// network id will not find the caller's record. Loads the same related data except the
        /// identifier type's IdentifierType.
        /// </summary>
        private ProviderOrganisation GetLocalProviderOrganisation(ProviderOrganisationHpio hpio, bool excludeInactive = true)
        {
            using (ProviderOrganisationRepository localOrganisationRepository = new ProviderOrganisationRepository(UserContext, OrganisationContext))
                return localOrganisationRepository.Get(po => (!excludeInactive || (excludeInactive && po.IsInSubscription)) &&
                                                              po.ProviderOrganisationHpios.Any(poh => poh.Value == hpio.Value && poh.AccessingOrganisationNetworkId == hpio.AccessingOrganisationNetworkId),
                                                        po => po.ProviderOrganisationIdentifiers.Select(poi => poi.ProviderIdentifierType),
                                                        po => po.ProviderOrganisationIdentifiers.Select(poi => poi.ProviderIdentifierType.ProviderEntityType),
                                                        po => po.ProviderOrganisationIdentifiers.Select(poi => poi.ProviderIdentifierStatus),
                                                        po => po.ProviderOrganisationHpios.Select(poh => poh.ProviderIdentifierStatus));
        }

        /// <summary>
        /// Returns null if organisation does not contain national data. Caller should handle appropriately
        /// </summary>
        private ProviderOrganisationIdentifier GetLocalNhsdoProviderOrganisationIdentifier(ProviderOrganisation organisation)
        {
            // Any non-null collection, even an empty one, is searched in memory and gives null
            // when it holds no NHSDO; only a null collection leads to the database query.
            // SingleOrDefault throws on two NHSDO identifiers.
            if (organisation.ProviderOrganisationIdentifiers != null)
            {
                return
                    organisation.ProviderOrganisationIdentifiers.SingleOrDefault(
                        poi => poi.ProviderIdentifierTypeId == (int)CommonProviderIdentifierType.NHSDO);
            }
                
            // Identifiers missing from data structure. Search for it.
            using (ProviderOrganisationIdentifierRepository poiRepository = new ProviderOrganisationIdentifierRepository(UserContext))
            {
                return poiRepository.Get(poi => poi.ProviderOrganisationId == organisation.ProviderOrganisationId && poi.ProviderIdentifierTypeId == (int)CommonProviderIdentifierType.NHSDO, poi => poi.ProviderIdentifierType, poi => poi.ProviderIdentifierType.IdentifierType);
            }
        }

        /// <summary>
        /// Determines if the organisation requires an additional HPIO validation step.
        /// </summary>
        private bool CheckIfHpioRequiresValidation(ProviderOrganisation organisation)
        {
            // Validation is needed when no HPI-O exists for the caller's network, or when the
            // HPI-O has no unresolved alert and was last validated longer ago than the validity
            // period.
            ProviderOrganisationHpio localHpio = GetLocalProviderOrganisationHpio(organisation);

            // Required if none exists
            if (localHpio == null)
                return true;

            SettingService ss = new SettingService(UserContext);
            // The period is in hours and clamped: a setting of 0 or above 24 becomes 24, so 48
            // gives 24 while 12 stays 12.
            int validityPeriod = ss.GetHpioValidityPeriod() == 0 || ss.GetHpioValidityPeriod() > 24 ? 24 : ss.GetHpioValidityPeriod(); //set default to 24 if value is not set due to a potential error from the service

            // A never-validated HPI-O counts as validated at DateTime.MinValue, which is always
            // older than the cutoff.
            DateTime dateLastValidated = localHpio.DateLastValidated ?? DateTime.MinValue;

            // No check for an exception when it is resolved
            if (localHpio != null && !CheckIfHpioHasUnresolvedExceptionsAlerts(localHpio))
            {
                // Example: with a period of 24 and a last validation 30 hours ago, the date lies
                // before now minus 24 hours, so validation is required; 10 hours ago it is not. An
                // HPI-O with an unresolved alert never reaches this test and is rejected later by
                // the alert check.
                if (dateLastValidated < DateTime.Now.AddHours(-validityPeriod))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Gets a validated Provider Organisation. If validation has not been performed recently, will validate (and therefore update unstored fields) Provider Organisation.
        /// Checks explicitly if there are any outstanding exceptions and alerts for the Organisation & HPI-O: Raises an exception because the condition must be investigated.
        /// Encapsulates several methods into a high level 'validation' concept, and defines the primary identifier Hpio.
        /// </summary>
        private ActivityResult<ProviderOrganisation> GetValidatedProviderOrganisation(ProviderOrganisation organisation)
        {
            // The national path runs only when CheckIfHpioRequiresValidation asks for it;
            // otherwise the organisation goes straight to the alert and warning checks below.
            if (CheckIfHpioRequiresValidation(organisation))
            {
                // Taken before the national call so it can be compared with the HPI-O that call
                // leaves on the organisation.
                ProviderOrganisationHpio localHpio = GetLocalProviderOrganisationHpio(organisation);

                // Attempt Validation
                ProviderOrganisation nationalOrganisation;
                // Any exception from the national path, lookup or audit alike, is logged and
                // treated the same as a failed validation.
                try { nationalOrganisation = GetProviderOrganisationFromNeps(organisation); }
                catch (Exception ex) { nationalOrganisation = null; Log.Exception(UserContext, ex); }

                // Primary HPI-O has changed
                if (nationalOrganisation != null)
                {
                    // GetProviderOrganisationFromNeps returns the same organisation object, so
                    // this reads its updated in-memory HPI-O for the caller's network.
                    ProviderOrganisationHpio nationalHpio = GetLocalProviderOrganisationHpio(nationalOrganisation);

                    // This branch covers an HPI-O that was just acquired or whose value differs
                    // from the stored one.
                    if (localHpio == null || nationalHpio.Value != localHpio.Value)
                    {
                        // See if validation failed because the NEPS *PRIMARY* Hpio is in a bad state (non-active)
                        if(nationalHpio.HasAlertResolved())
                        {
                            // When the national HPI-O reports a resolved alert, the stored HPI-O
                            // is sent for validation once more; only an exception from that call
                            // sets newHpioValidated to false.
                            bool newHpioValidated;
                            try
                            {
                                nationalHpio = ValidateProviderOrganisationHpioViaNeps(localHpio);
                                newHpioValidated = true;
                            }
                            catch (Exception ex)
                            {
                                newHpioValidated = false;
                                Log.Exception(UserContext, ex);
                            }

                            if (!newHpioValidated)
                            {
                                // This failure records UnresolvedAlert_Resolved on the
                                // organisation's HPIO identifier row before raising.
                                SaveOrganisationValidationFailure(organisation, CommonProviderIdentifierStatus.UnresolvedAlert_Resolved);
                                throw new IdentifierResolvedValidationException("The Provider Organisation's HPI-O has been resolved, but the primary HPI-O could not be validated.");                            
                            }
                        }
                    }
                }

                // Validation Failure due to HPIO
                if (nationalOrganisation == null)
                {
                    // Update Primary HPI-O status
                    SaveOrganisationValidationFailure(organisation, CommonProviderIdentifierStatus.UnresolvedAlert_Send);

                    // After UnresolvedAlert_Send is recorded, the exception type tells callers
                    // apart: no stored HPI-O means acquisition failed, otherwise validation
                    // failed.
                    if (localHpio == null)
                        throw new IdentifierAcquisitionException("The Provider Organisation's HPI-O could not be obtained from the national system.");

                    throw new IdentifierValidationException("The Provider Organisation's HPI-O required validation, but it could not be validated via the national system.");
                }

                // Update local organisation with NEPS record, also updating seconard HIPS info.
                SaveOrganisationValidationSuccess(organisation, nationalOrganisation);

                // Update variable based on the successful identifier lookup (which may be using an alternate identifier)
                if (organisation.ProviderOrganisationIdentifiers != null && organisation.ProviderOrganisationIdentifiers.Count > 0)
                    organisation = GetLocalProviderOrganisation(organisation.ProviderOrganisationIdentifiers.FirstOrDefault());
                else
                    organisation = GetLocalProviderOrganisation(organisation.ProviderOrganisationHpios.SingleOrDefault(pih => pih.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId));
            }

            // If HPI-O has exceptions or alerts, they are considered to be suspended, which means validation would always fail no matter what. Therefore, raise an exception
            ProviderOrganisationHpio existingHpio = GetLocalProviderOrganisationHpio(organisation);
            // The organisation checked here is either the one passed in, when no validation ran,
            // or the one reloaded after a successful save (by its first identifier, or by its
            // network HPI-O when it has no identifiers). An unresolved alert always raises, even
            // right after validation.
            if (CheckIfHpioHasUnresolvedExceptionsAlerts(existingHpio))
                throw new IdentifierValidationException(string.Format("There are unresolved exceptions or alerts associated with the Provider Organisation's HPI-O: {0}: {1}.", existingHpio.ProviderIdentifierStatus.Code, existingHpio.ProviderIdentifierStatus.Description));
            // Return response with active validation result. If there is no up-to-date validation, raise an error as there must be a condition that must be investigated

            ActivityResult<ProviderOrganisation> result = new ActivityResult<ProviderOrganisation>();
            // The alert check above has already raised for unresolved alerts, so only a warning
            // message can be added below.
            result.Result = organisation;

            // If HPI-O got a warning, notify the caller of the new status
            if (CheckIfHpioHasWarningStatus(existingHpio))
                result.Messages.Add(new ActivityMessage() { Description = string.Format("The Provider Organisation's HPI-O has a warning status: {0}: {1}", existingHpio.ProviderIdentifierStatus.Code, existingHpio.ProviderIdentifierStatus.Description), Level = ActivityMessageLevel.Warning, Origin = "torvirix.hips.p2p" });

            // Status is computed from the most critical message level, so it reflects the warning
            // added above when there is one.
            result.Status = result.Messages.GetMostCriticalLevel().ToActivityStatus();
            return result;
        }

        /// <summary>
        /// Loads the ABN, ACN and HPIO identifier type rows by their fixed enum ids, each with its
        /// IdentifierType, for the national lookup's ValidateHpio calls.
        /// </summary>
        private MappingContext GetMappingContext()
        {
            MappingContext mapping = new MappingContext();

            using (var ipRepository = new ProviderIdentifierTypeRepository(UserContext))
            {
                mapping.AbnType = ipRepository.Get(pit => pit.ProviderIdentifierTypeId == (int)CommonProviderIdentifierType.ABN, pit => pit.IdentifierType);
                mapping.AcnType = ipRepository.Get(pit => pit.ProviderIdentifierTypeId == (int)CommonProviderIdentifierType.ACN, pit => pit.IdentifierType);
                mapping.HpioType = ipRepository.Get(pit => pit.ProviderIdentifierTypeId == (int)CommonProviderIdentifierType.HPIO, pit => pit.IdentifierType);
            }

            return mapping;
        }

        #endregion
    }
}
