/*
 * Groups the geographical areas, services and provider identifiers that make up one area of
 * interest under a subscription. Each child row points back to its parent through
 * AreaOfInterestId.
 */
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
    public class AreaOfInterest : ModelBase
    {
        /// <summary>
        /// All three child collections start empty, not null, so a new area can be filled without
        /// null checks.
        /// </summary>
        public AreaOfInterest()
        {
            AreaOfInterestGeographicalAreas = new List<AreaOfInterestGeographicalArea>();
            AreaOfInterestServices = new List<AreaOfInterestService>();
            AreaOfInterestProviderIdentifiers = new List<AreaOfInterestProviderIdentifier>();
        }

        public int AreaOfInterestId { get; set; }
        /// <summary>
        /// Holds the same link as the Subscription navigation property below; nothing in this class
        /// keeps the two in step.
        /// </summary>
        public int NepsSubscriptionId { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public virtual Subscription Subscription { get; set; }
        public virtual ICollection<AreaOfInterestGeographicalArea> AreaOfInterestGeographicalAreas { get; set; }
        public virtual ICollection<AreaOfInterestService> AreaOfInterestServices { get; set; }
        public virtual ICollection<AreaOfInterestProviderIdentifier> AreaOfInterestProviderIdentifiers { get; set; }
    }
}
