/*
 * Models one provider organisation: its description, legal name, optional status and subscription
 * flag, plus collections for locations, document channels, interaction records, identifiers,
 * HPIOs, names, changes, message payloads, transport responses and subscription memberships. The
 * constructor starts every collection as an empty list, so a new organisation can take child
 * records at once. Ids and navigation objects are kept as separate properties, with nothing here
 * keeping them in step.
 */
namespace HIPS.P2P.Common.Model
{
    using System;
    using System.Collections.Generic;
    
    public partial class ProviderOrganisation : ModelBase
    {
        /// <summary>
        /// Every collection starts as an empty list, so Add and enumeration are usable on a new
        /// object until a setter replaces a list.
        /// </summary>
        public ProviderOrganisation()
        {
            this.InteractionRecords = new List<InteractionRecord>();
            this.DocumentChannels = new List<DocumentChannel>();
            this.ProviderLocations = new List<ProviderLocation>();
            this.Changes = new List<Change>();
            this.ReceiverMessagePayloads = new List<MessagePayload>();
            this.SenderMessagePayloads = new List<MessagePayload>();
            this.ProviderOrganisationHpios = new List<ProviderOrganisationHpio>();
            this.ProviderOrganisationIdentifiers = new List<ProviderOrganisationIdentifier>();
            this.ProviderOrganisationNames = new List<ProviderOrganisationName>();
            this.SenderTransportResponses = new List<TransportResponse>();
            this.ReceiverTransportResponses = new List<TransportResponse>();
            this.SubscriptionMemberOrganisations = new List<SubscriptionMemberOrganisation>();
        }
    
        public int ProviderOrganisationId { get; set; }
        /// <summary>
        /// A null status id means no ProviderStatus is recorded for the organisation.
        /// </summary>
        public Nullable<int> ProviderStatusId { get; set; }
        public string OrganisationDescription { get; set; }
        public string LegalName { get; set; }
        /// <summary>
        /// This flag is not derived from SubscriptionMemberOrganisations; the two are set
        /// independently.
        /// </summary>
        public bool IsInSubscription { get; set; }
    
        public virtual ICollection<InteractionRecord> InteractionRecords { get; set; }
        public virtual ICollection<DocumentChannel> DocumentChannels { get; set; }
        public virtual ICollection<ProviderLocation> ProviderLocations { get; set; }

        public virtual ICollection<Change> Changes { get; set; }
        /// <summary>
        /// Payloads are split by role, receiver and sender, into two collections of the same type.
        /// </summary>
        public virtual ICollection<MessagePayload> ReceiverMessagePayloads { get; set; }
        public virtual ICollection<MessagePayload> SenderMessagePayloads { get; set; }
        public virtual ProviderStatus ProviderStatus { get; set; }
        public virtual ICollection<ProviderOrganisationHpio> ProviderOrganisationHpios { get; set; }
        public virtual ICollection<ProviderOrganisationIdentifier> ProviderOrganisationIdentifiers { get; set; }
        public virtual ICollection<ProviderOrganisationName> ProviderOrganisationNames { get; set; }
        /// <summary>
        /// TransportResponse refers to an organisation in two roles, SenderOrganisation and
        /// ReceiverOrganisation, which matches these two collections.
        /// </summary>
        public virtual ICollection<TransportResponse> SenderTransportResponses { get; set; }
        public virtual ICollection<TransportResponse> ReceiverTransportResponses { get; set; }
        public virtual ICollection<SubscriptionMemberOrganisation> SubscriptionMemberOrganisations { get; set; }
    }
}
