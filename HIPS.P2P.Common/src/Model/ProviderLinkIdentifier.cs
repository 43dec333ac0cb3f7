/*
 * Stores one identifier value on a provider link, together with its identifier type and status.
 */
namespace HIPS.P2P.Common.Model
{
    public partial class ProviderLinkIdentifier : ModelBase
    {
        public int ProviderLinkIdentifierId { get; set; }
        public int ProviderLinkId { get; set; }
        /// <summary>
        /// Unlike the individual and organisation identifier classes, status here is a non-nullable
        /// int, so every link identifier has one.
        /// </summary>
        public int ProviderIdentifierStatusId { get; set; }
        public int ProviderIdentifierTypeId { get; set; }
        public string Value { get; set; }
    
        public virtual ProviderIdentifierStatus ProviderIdentifierStatus { get; set; }
        public virtual ProviderIdentifierType ProviderIdentifierType { get; set; }
        public virtual ProviderLink ProviderLink { get; set; }
    }
}
