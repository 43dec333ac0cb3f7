/*
 * Builds a batch of change records and attaches to each one the provider organisation, individual,
 * location or link it refers to, loaded with its related data. Retrieve first reads the change
 * rows, then calls one loader per entity kind; each loader collects the distinct ids of its kind
 * from the batch and queries its repository only when there is at least one. Organisation and
 * location loaders also read document channels in a second query and attach them to each owning
 * entity by id. Once entities are attached, link changes get their location's channels rebuilt
 * from the organisation's active interaction records, plus an extra identifier carrying the link
 * id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Exception;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Repository;
using ProviderIdentifierStatus = HIPS.P2P.Common.Model.ProviderIdentifierStatus;

namespace HIPS.P2P.Business.Service
{
    /// <summary>
    /// Business service for change feeds; the repositories it creates receive UserContext, and the
    /// organisation and individual repositories also receive OrganisationContext, both read from
    /// the base class.
    /// </summary>
    public class ChangeService : BusinessServiceBase
    {
        /// <summary>
        /// The user context is handed to the base class, which exposes it to every repository
        /// created here.
        /// </summary>
        public ChangeService(UserBase userContext)
            : base(userContext)
        {
        }

        /// <summary>
        /// Returns up to count changes matching the optional lower bounds, with their entities
        /// attached; throws ItemNotFoundException when no change matches.
        /// </summary>
        public List<Change> Retrieve(int? first, DateTime? timestamp, int count)
        {
            // Each loader below returns an empty list without querying when the batch holds no id
            // of its kind, so an empty batch costs only this query before the exception.
            var changes = GetChangeRecords(first, timestamp, count);
            var changedOrganisations = GetChangedOrganisations(changes);
            var changedIndividuals = GetChangedIndividuals(changes);
            var changedLocations = GetChangedLocations(changes);
            var changedLinks = GetChangedLinks(changes);

            // The empty check comes after the loaders, which is harmless because with no changes
            // every loader returns early.
            if (changes.Count == 0)
            {
                throw new ItemNotFoundException(string.Format("Unable to retrieve batch of changes from Change Id {0}. Item could not be found.", first));
            }

            // The else-if chain attaches at most one entity per change, checked in the order
            // organisation, individual, location, link, so a change carrying several ids gets only
            // the first non-null one.
            foreach (var change in changes)
            {
                if (change.ProviderOrganisationId != null)
                {
                    // SingleOrDefault leaves the property null when no loaded entity has the id
                    // and throws if more than one does.
                    change.ProviderOrganisation = changedOrganisations.SingleOrDefault(i => i.ProviderOrganisationId == change.ProviderOrganisationId.Value);
                }
                else if (change.ProviderIndividualId != null)
                {
                    change.ProviderIndividual = changedIndividuals.SingleOrDefault(i => i.ProviderIndividualId == change.ProviderIndividualId.Value);
                }
                else if (change.ProviderLocationId != null)
                {
                    change.ProviderLocation = changedLocations.SingleOrDefault(i => i.ProviderLocationId == change.ProviderLocationId.Value);
                }
                else if (change.ProviderLinkId != null)
                {
                    change.ProviderLink = changedLinks.SingleOrDefault(i => i.ProviderLinkId == change.ProviderLinkId.Value);
                }
            }

            // Must run after the attach loop, since it acts only on changes whose ProviderLink was
            // set above.
            DeriveProviderLinkChanges(changes);


            return changes;
        }

        /// <summary>
        /// A null first or timestamp removes that bound, so with both null every change qualifies;
        /// for example, first = 100 and timestamp = null selects changes with ChangeId of 100 or
        /// more. ChangeId, count and ChangeType are passed on to Batch.
        /// </summary>
        private List<Change> GetChangeRecords(int? first, DateTime? timestamp, int count)
        {
            // The repository is disposed when the using block ends, after Batch has produced its
            // list.
            using (var repository = new ChangeRepository(UserContext, true))
            {
                return repository.Batch(i => (first == null || i.ChangeId >= first.Value) && (timestamp == null || i.DateCreated >= timestamp.Value),
                                        i => i.ChangeId,
                                        count,
                                        i => i.ChangeType);
            }
        }

        /// <summary>
        /// Loads the links referenced by the batch with their individual, location, identifiers and
        /// location addresses.
        /// </summary>
        private List<ProviderLink> GetChangedLinks(List<Change> changes)
        {
            // Distinct makes a link named by several changes load once; the attach loop then
            // matches every such change to the same object.
            var ids = changes.Where(c => c.ProviderLinkId != null).Select(c => c.ProviderLinkId.Value).Distinct().ToArray();

            if (!ids.Any())
            {
                return new List<ProviderLink>();
            }

            using (var repository = new ProviderLinkRepository(UserContext, true))
            {
                return repository.List(i => ids.Contains(i.ProviderLinkId),
                    i => i.ProviderIndividual,
                    i => i.ProviderIndividual.ProviderIndividualIdentifiers,
                    i => i.ProviderLocation,
                    i => i.ProviderLocation.ProviderLocationIdentifiers,
                    i => i.ProviderLinkIdentifiers,
                    i => i.ProviderLinkIdentifiers.Select(pli => pli.ProviderIdentifierType),
                    i => i.ProviderLinkIdentifiers.Select(pli => pli.ProviderIdentifierStatus),
                    i => i.ProviderLocation.ProviderLocationAddresses,
                    i => i.ProviderLocation.ProviderLocationAddresses.Select(address => address.ContactPurpose),
                    i => i.ProviderLocation.ProviderLocationAddresses.Select(address => address.State),
                    i => i.ProviderLocation.ProviderLocationAddresses.Select(address => address.Suburb));
            }
        }

        /// <summary>
        /// Loads the referenced locations with addresses, contacts, identifiers, classifications
        /// and owning organisation details, then attaches their document channels.
        /// </summary>
        private List<ProviderLocation> GetChangedLocations(List<Change> changes)
        {
            var ids = changes.Where(c => c.ProviderLocationId != null).Select(c => c.ProviderLocationId.Value).Distinct().ToArray();

            // Declared before the check so the same list is returned empty or filled.
            List<ProviderLocation> locations = new List<ProviderLocation>();

            if (!ids.Any())
            {
                return locations;
            }

            using (var repository = new ProviderLocationRepository(UserContext, true))
            {
                locations = repository.List(i => ids.Contains(i.ProviderLocationId),
                    i => i.ProviderLocationAddresses,
                    i => i.ProviderLocationAddresses.Select(address => address.ContactPurpose),
                    i => i.ProviderLocationAddresses.Select(address => address.FlatType),
                    i => i.ProviderLocationAddresses.Select(address => address.LevelType),
                    i => i.ProviderLocationAddresses.Select(address => address.PostalDeliveryType),
                    i => i.ProviderLocationAddresses.Select(address => address.State),
                    i => i.ProviderLocationAddresses.Select(address => address.StreetSuffix),
                    i => i.ProviderLocationAddresses.Select(address => address.StreetType),
                    i => i.ProviderLocationAddresses.Select(address => address.Suburb),
                    i => i.ProviderLocationContacts,
                    i => i.ProviderLocationContacts.Select(contact => contact.ContactType),
                    i => i.ProviderLocationContacts.Select(contact => contact.ContactPurpose),
                    i => i.ProviderLocationIdentifiers,
                    i => i.ProviderLocationIdentifiers.Select(id => id.ProviderIdentifierStatus),
                    i => i.ProviderLocationIdentifiers.Select(id => id.ProviderIdentifierType),
                    i => i.ProviderLocationIdentifiers.Select(id => id.ProviderIdentifierType.ProviderEntityType),
                    i => i.ProviderOrganisation.ProviderOrganisationIdentifiers,
                    i => i.ProviderOrganisation.ProviderOrganisationIdentifiers.Select(id => id.ProviderIdentifierStatus),
                    i => i.ProviderOrganisation.ProviderOrganisationIdentifiers.Select(id => id.ProviderIdentifierType),
                    i => i.ProviderOrganisation.ProviderOrganisationIdentifiers.Select(id => id.ProviderIdentifierType.ProviderEntityType),
                    i => i.ProviderOrganisation.ProviderOrganisationNames.Select(pon => pon.KnownAsType),
                    i => i.ProviderLocationClassifications,
                    i => i.ProviderLocationClassifications.Select(service => service.Classification));
            }

            // Channels are read in a separate query by location id rather than through the
            // location query.
            using (var dcRepository = new DocumentChannelRepository(UserContext, true))
            {
                var channels = dcRepository.List(dc => dc.ProviderLocationId != null && ids.Contains(dc.ProviderLocationId.Value),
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

                // Each location gets only the channels whose ProviderLocationId equals its own;
                // for ids [5, 7] a channel on location 5 goes to location 5 alone, and a location
                // with no channel gets an empty list, not null.
                locations.ForEach(i => i.DocumentChannels = channels.Where(c => c.ProviderLocationId == i.ProviderLocationId).ToList());
            }

            return locations;
        }

        /// <summary>
        /// Same two-step shape as GetChangedLocations, keyed on organisation ids and passing
        /// OrganisationContext to the organisation repository.
        /// </summary>
        private List<ProviderOrganisation> GetChangedOrganisations(List<Change> changes)
        {
            var ids = changes.Where(c => c.ProviderOrganisationId != null).Select(c => c.ProviderOrganisationId.Value).Distinct().ToArray();

            List<ProviderOrganisation> organisations = new List<ProviderOrganisation>();

            if (!ids.Any())
            {
                return organisations;
            }

            using (var repository = new ProviderOrganisationRepository(UserContext, OrganisationContext, true))
            {
                organisations = repository.List(i => ids.Contains(i.ProviderOrganisationId),
                    i => i.ProviderOrganisationIdentifiers,
                    i => i.ProviderOrganisationIdentifiers.Select(id => id.ProviderIdentifierStatus),
                    i => i.ProviderOrganisationIdentifiers.Select(id => id.ProviderIdentifierType),
                    i => i.ProviderOrganisationNames,
                    i => i.ProviderOrganisationNames.Select(n => n.KnownAsType));
            }

            using (var dcRepository = new DocumentChannelRepository(UserContext, true))
            {
                // The null check on ProviderOrganisationId comes before reading .Value, so
                // channels owned by a location instead of an organisation are skipped.
                var channels = dcRepository.List(dc => dc.ProviderOrganisationId != null && ids.Contains(dc.ProviderOrganisationId.Value),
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

                // Channels are grouped by ProviderOrganisationId, so each organisation receives
                // only its own and one with none gets an empty list.
                organisations.ForEach(i => i.DocumentChannels = channels.Where(c => c.ProviderOrganisationId == i.ProviderOrganisationId).ToList());
            }

            return organisations;
        }

        /// <summary>
        /// Loads the referenced individuals with sex, contacts, identifiers, names and occupations;
        /// no channels are attached.
        /// </summary>
        private List<ProviderIndividual> GetChangedIndividuals(List<Change> changes)
        {
            var ids = changes.Where(c => c.ProviderIndividualId != null).Select(c => c.ProviderIndividualId.Value).Distinct().ToArray();

            if (!ids.Any())
            {
                return new List<ProviderIndividual>();
            }

            using (var repository = new ProviderIndividualRepository(UserContext, OrganisationContext, true))
            {
                return repository.List(i => ids.Contains(i.ProviderIndividualId),
                    i => i.Sex,
                    i => i.ProviderIndividualContacts,
                    i => i.ProviderIndividualContacts.Select(contact => contact.ContactType),
                    i => i.ProviderIndividualContacts.Select(contact => contact.ContactPurpose),
                    i => i.ProviderIndividualIdentifiers,
                    i => i.ProviderIndividualIdentifiers.Select(id => id.ProviderIdentifierStatus),
                    i => i.ProviderIndividualIdentifiers.Select(id => id.ProviderIdentifierType),
                    i => i.ProviderIndividualIdentifiers.Select(id => id.ProviderIdentifierType.ProviderEntityType),
                    i => i.ProviderIndividualNames,
                    i => i.ProviderIndividualNames.Select(name => name.KnownAsType),
                    i => i.ProviderOccupations,
                    i => i.ProviderOccupations.Select(service => service.Occupation));
            }
        }

        /// <summary>
        /// Changes the loaded link objects in place, so the lists Retrieve returns already carry
        /// the result.
        /// </summary>
        private void DeriveProviderLinkChanges(List<Change> allChanges)
        {
            // ProviderLink is set only when ProviderLinkId is non-null, so ProviderLinkId.Value
            // exists for every change reached here.
            foreach (var change in allChanges.Where(change => change.ProviderLink != null))
            {
                // The location's channel list is replaced by the derived one, which may hold fewer
                // channels than were loaded.
                change.ProviderLink.ProviderLocation.DocumentChannels = DeriveChannels(change.ProviderLink.ProviderLocation.DocumentChannels);

                // The identifiers are copied into a new list so the extra entry can be appended
                // and the whole list assigned back.
                var providerLinkIdentifiers = change.ProviderLink.ProviderLinkIdentifiers.ToList();
                // Appends an identifier of type PLID whose value is the link id as text, for
                // example "42" for link 42, with entity type Link and status code "A".
                providerLinkIdentifiers.Add(new ProviderLinkIdentifier
                {
                    Value = change.ProviderLinkId.ToString(),
                    ProviderIdentifierType = new ProviderIdentifierType
                    {
                        Code = "PLID",
                        Description = "PLID",
                        ProviderEntityType = new HIPS.P2P.Common.Model.ProviderEntityType
                        {
                            ProviderEntityTypeId = (int)HIPS.P2P.Common.ProviderEntityType.Link,
                            Description = HIPS.P2P.Common.ProviderEntityType.Link.ToString()
                        },
                    },
                    ProviderIdentifierStatus = new ProviderIdentifierStatus
                    {
                        Code = "A",
                        Description = "A"
                    }
                });
                // Assigning back is what makes the appended PLID identifier visible on the link.
                change.ProviderLink.ProviderLinkIdentifiers = providerLinkIdentifiers;
            }
        }

        /// <summary>
        /// Returns new DocumentChannel objects whose channel types keep every non-SMD type and only
        /// those SMD types backed by an active interaction record; channels left with no types are
        /// dropped.
        /// </summary>
        private ICollection<DocumentChannel> DeriveChannels(ICollection<DocumentChannel> channels)
        {
            // A single InteractionRecordService serves the IsActive checks for all channels.
            var irs = new InteractionRecordService(UserContext);
            // The result is a fresh list; the input collection itself is not changed.
            var mergedChannels = new List<DocumentChannel>();
            foreach (var document in channels)
            {
                // Keeps an SMD channel type only when its DocumentFormat code equals the
                // PayloadScheme QualifiedIdentifier of an interaction record of the location's
                // organisation and IsActive holds for that record. Matching several records yields
                // that type several times.
                var maps = from channelType in document.ChannelTypes
                           from interaction in document.ProviderLocation.ProviderOrganisation.InteractionRecords
                           where channelType.ChannelTypeReferenceItem.Code == "SMD" &&
                           channelType.DocumentFormat.Code == interaction.PayloadScheme.QualifiedIdentifier &&
                           irs.IsActive(interaction)
                           select channelType;

                // The non-SMD channel types of this document's channel.
                var merged = from channelType in document.ChannelTypes
                             where channelType.ChannelTypeReferenceItem.Code != "SMD"
                             select channelType;

                // Union drops the duplicates from the SMD query, and the order is by Preference.
                // For example, Email at preference 2 plus an SMD type at preference 1 whose format
                // has an active record gives [SMD, Email]; without such a record it gives [Email].
                var allChannelTypes = merged.Union(maps).OrderBy(channel => channel.Preference);
                // The query is deferred, so both Count() and the later ToList() run it, calling
                // IsActive each time. With no types left, for example a channel holding only an
                // unmatched SMD type, no DocumentChannel is added.
                if (allChannelTypes.Count() != 0)
                {
                    // The new channel copies the document type, preference identifier and owner
                    // fields from the source and takes the filtered, ordered types.
                    mergedChannels.Add(new DocumentChannel()
                    {
                        DocumentType = document.DocumentType,
                        DocumentTypeReferenceItemId = document.DocumentTypeReferenceItemId,
                        DocumentChannelPreferenceIdentifier = document.DocumentChannelPreferenceIdentifier,
                        ProviderLocation = document.ProviderLocation,
                        ProviderLocationId = document.ProviderLocationId,
                        ProviderOrganisation = document.ProviderOrganisation,
                        ProviderOrganisationId = document.ProviderOrganisationId,
                        ChannelTypes = allChannelTypes.ToList()
                    });
                }
            }
            // May be empty when every channel was dropped; the caller assigns it as is.
            return mergedChannels;
        }
    }
}
