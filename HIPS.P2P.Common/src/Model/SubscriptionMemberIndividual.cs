/*
 * Joins one subscription to one individual provider through the pair of ids, with no id of its
 * own.
 */
namespace HIPS.P2P.Common.Model
{
    public partial class SubscriptionMemberIndividual : ModelBase
    {
        public int NepsSubscriptionId { get; set; }
        public int ProviderIndividualId { get; set; }
    
        public virtual Subscription Subscription { get; set; }
        public virtual ProviderIndividual ProviderIndividual { get; set; }
    }
}
