/*
 * Models one subscription for an accessing organisation. It records when synchronisation last
 * completed, a system identifier, and an update frequency split into days, hours and minutes. It
 * owns areas of interest, member organisations, member individuals and pending changes, all
 * started as empty lists. Its key is named NepsSubscriptionId, the same name the member and
 * pending change classes use for their reference to it.
 */
namespace HIPS.P2P.Common.Model
{
    using System;
    using System.Collections.Generic;

    public partial class Subscription : ModelBase
    {
        /// <summary>
        /// All four collections start empty, so members and pending changes can be added to a new
        /// subscription directly.
        /// </summary>
        public Subscription()
        {
            this.AreaOfInterests = new List<AreaOfInterest>();
            this.SubscriptionMemberOrganisations = new List<SubscriptionMemberOrganisation>();
            this.SubscriptionMemberIndividuals = new List<SubscriptionMemberIndividual>();
            this.PendingChanges = new List<PendingChange>();
        }

        public int NepsSubscriptionId { get; set; }
        public int AccessingOrganisationId { get; set; }
        /// <summary>
        /// This is a non-nullable DateTime, so a subscription that has never synchronised reads as
        /// DateTime.MinValue unless it is set.
        /// </summary>
        public System.DateTime LastSynchronisationCompleted { get; set; }
        public string SubscriptionSystemIdentifier { get; set; }
        /// <summary>
        /// Days, hours and minutes are stored as three separate ints; this class does not combine
        /// them or check their ranges.
        /// </summary>
        public int UpdateFrequencyInDays { get; set; }
        public int UpdateFrequencyInHours { get; set; }
        public int UpdateFrequencyInMinutes { get; set; }

        public virtual ICollection<AreaOfInterest> AreaOfInterests { get; set; }
        public virtual AccessingOrganisation AccessingOrganisation { get; set; }
        public virtual ICollection<SubscriptionMemberOrganisation> SubscriptionMemberOrganisations { get; set; }
        public virtual ICollection<SubscriptionMemberIndividual> SubscriptionMemberIndividuals { get; set; }
        public virtual ICollection<PendingChange> PendingChanges { get; set; }
    }
}
