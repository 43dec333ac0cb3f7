/*
 * Records one queued change against a subscription, naming its change type, the identifier type it
 * concerns, and a string value.
 */
namespace HIPS.P2P.Common.Model
{
    public partial class PendingChange : ModelBase
    {
        public int PendingChangeId { get; set; }
        /// <summary>
        /// Each numeric key here sits beside a matching navigation property below, and nothing in
        /// this class keeps the two in step.
        /// </summary>
        public int NepsSubscriptionId { get; set; }
        public int ChangeTypeId { get; set; }
        public int ProviderIdentifierTypeId { get; set; }
        public string Value { get; set; }
    
        public virtual Subscription Subscription { get; set; }
        public virtual ChangeType ChangeType { get; set; }
        public virtual ProviderIdentifierType ProviderIdentifierType { get; set; }
    }
}
