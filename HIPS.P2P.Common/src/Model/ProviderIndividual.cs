/*
 * Models one individual provider: demographic fields, name parts and a status, plus collections
 * for that person's identifiers, HPIIs, aliases, contacts, occupations, links, message payloads,
 * changes and subscription memberships. The constructor starts every collection as an empty list,
 * so a new instance can take child records at once. The numeric ids and the navigation objects are
 * separate properties, and this class does nothing to keep them in step.
 */
namespace HIPS.P2P.Common.Model
{
    using System;
    using System.Collections.Generic;
    
    public partial class ProviderIndividual : ModelBase
    {
        /// <summary>
        /// Each collection starts empty rather than null, so Add and enumeration work on a fresh
        /// object. The setters are public, though, so a later assignment can still replace a list
        /// or set it to null.
        /// </summary>
        public ProviderIndividual()
        {
            this.Changes = new List<Change>();
            this.ReceiverMessagePayloads = new List<MessagePayload>();
            this.SenderMessagePayloads = new List<MessagePayload>();
            this.ProviderIndividualContacts = new List<ProviderIndividualContact>();
            this.ProviderIndividualHpiis = new List<ProviderIndividualHpii>();
            this.ProviderIndividualIdentifiers = new List<ProviderIndividualIdentifier>();
            this.ProviderIndividualNames = new List<ProviderIndividualAlias>();
            this.ProviderLinks = new List<ProviderLink>();
            this.ProviderOccupations = new List<ProviderOccupation>();
            this.SubscriptionMemberIndividuals = new List<SubscriptionMemberIndividual>();
        }
    
        public int ProviderIndividualId { get; set; }
        /// <summary>
        /// Status and sex are optional: a null id means none is recorded, and Sex is a
        /// ReferenceItem rather than the separate Sex class.
        /// </summary>
        public Nullable<int> ProviderStatusId { get; set; }
        public Nullable<int> SexReferenceItemId { get; set; }
        public Nullable<System.DateTime> DateOfBirth { get; set; }
        /// <summary>
        /// Flags membership in a subscription; nothing here checks it against the
        /// SubscriptionMemberIndividuals collection.
        /// </summary>
        public bool IsInSubscription { get; set; }
        /// <summary>
        /// FullName is stored beside the separate name parts, and this class neither builds it from
        /// them nor checks them against it.
        /// </summary>
        public string FullName { get; set; }
        public string FamilyName { get; set; }
        public string GivenName { get; set; }
        public string MiddleName { get; set; }
        public string Title { get; set; }
    
        public virtual ICollection<Change> Changes { get; set; }
        /// <summary>
        /// Payloads are split by role: ReceiverMessagePayloads and SenderMessagePayloads hold the
        /// same element type, so code must choose by role.
        /// </summary>
        public virtual ICollection<MessagePayload> ReceiverMessagePayloads { get; set; }
        public virtual ICollection<MessagePayload> SenderMessagePayloads { get; set; }
        public virtual ProviderStatus ProviderStatus { get; set; }
        public virtual ReferenceItem Sex { get; set; }
        public virtual ICollection<ProviderIndividualContact> ProviderIndividualContacts { get; set; }
        public virtual ICollection<ProviderIndividualHpii> ProviderIndividualHpiis { get; set; }
        public virtual ICollection<ProviderIndividualIdentifier> ProviderIndividualIdentifiers { get; set; }
        /// <summary>
        /// Despite the name, this collection holds ProviderIndividualAlias records.
        /// </summary>
        public virtual ICollection<ProviderIndividualAlias> ProviderIndividualNames { get; set; }
        public virtual ICollection<ProviderLink> ProviderLinks { get; set; }
        public virtual ICollection<ProviderOccupation> ProviderOccupations { get; set; }
        public virtual ICollection<SubscriptionMemberIndividual> SubscriptionMemberIndividuals { get; set; }
    }
}
