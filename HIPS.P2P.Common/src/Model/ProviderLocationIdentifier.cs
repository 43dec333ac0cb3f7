/*
 * Attaches one identifier value, with its type and optional status, to a provider location.
 */
namespace HIPS.P2P.Common.Model
{
    public class ProviderLocationIdentifier : ModelBase
    {
        public int ProviderLocationIdentifierId { get; set; }
        public int ProviderLocationId { get; set; }
        /// <summary>
        /// Nullable, so a location identifier may have no status at all.
        /// </summary>
        public int? ProviderIdentifierStatusId { get; set; }
        /// <summary>
        /// Required, so every value has a known identifier type.
        /// </summary>
        public int ProviderIdentifierTypeId { get; set; }
        public string Value { get; set; }
        public virtual ProviderIdentifierStatus ProviderIdentifierStatus { get; set; }
        public virtual ProviderIdentifierType ProviderIdentifierType { get; set; }
        public virtual ProviderLocation ProviderLocation { get; set; }
    }
}
