/*
 * Joins one subscription to one provider organisation by the pair of ids, and has no separate key
 * property.
 */
namespace HIPS.P2P.Common.Model
{
    public partial class SubscriptionMemberOrganisation : ModelBase
    {
        public int NepsSubscriptionId { get; set; }
        public int ProviderOrganisationId { get; set; }
    
        public virtual Subscription Subscription { get; set; }
        public virtual ProviderOrganisation ProviderOrganisation { get; set; }
    }
}
