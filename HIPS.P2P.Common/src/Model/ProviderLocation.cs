/*
 * Describes one location of a provider organisation, with an optional active end date. Addresses,
 * contacts, classifications, identifiers, links, document channels and changes hang off it, and
 * each child row points back through ProviderLocationId.
 */
using System;
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
    public class ProviderLocation : ModelBase
    {
        /// <summary>
        /// All seven collections start empty, so a new location can be filled without null checks.
        /// </summary>
        public ProviderLocation()
        {
            DocumentChannels = new List<DocumentChannel>();
            ProviderLinks = new List<ProviderLink>();
            Changes = new List<Change>();
            ProviderLocationAddresses = new List<ProviderLocationAddress>();
            ProviderLocationClassifications = new List<ProviderLocationClassification>();
            ProviderLocationContacts = new List<ProviderLocationContact>();
            ProviderLocationIdentifiers = new List<ProviderLocationIdentifier>();
        }

        public int ProviderLocationId { get; set; }
        /// <summary>
        /// Non-nullable, so every location belongs to exactly one organisation.
        /// </summary>
        public int ProviderOrganisationId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Nullable: null means no end date is set, while a value holds the date the location stops
        /// being active.
        /// </summary>
        public DateTime? LocationActiveEnd { get; set; }
        public virtual ICollection<DocumentChannel> DocumentChannels { get; set; }
        public virtual ICollection<ProviderLink> ProviderLinks { get; set; }
        /// <summary>
        /// Holds the Change rows whose nullable ProviderLocationId points at this location.
        /// </summary>
        public virtual ICollection<Change> Changes { get; set; }
        public virtual ProviderOrganisation ProviderOrganisation { get; set; }
        public virtual ICollection<ProviderLocationAddress> ProviderLocationAddresses { get; set; }
        public virtual ICollection<ProviderLocationClassification> ProviderLocationClassifications { get; set; }
        public virtual ICollection<ProviderLocationContact> ProviderLocationContacts { get; set; }
        public virtual ICollection<ProviderLocationIdentifier> ProviderLocationIdentifiers { get; set; }

    }
}
