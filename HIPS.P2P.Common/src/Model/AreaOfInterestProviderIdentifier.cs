/*
 * Attaches one provider identifier value, with its identifier type, to an area of interest.
 */
namespace HIPS.P2P.Common.Model
{
    public class AreaOfInterestProviderIdentifier : ModelBase
    {
        public int AreaOfInterestProviderIdentifierId { get; set; }
        public int AreaOfInterestId { get; set; }
        /// <summary>
        /// Required, so every value is read under a known identifier type.
        /// </summary>
        public int ProviderIdentifierTypeId { get; set; }
        public string Value { get; set; }
        public virtual AreaOfInterest AreaOfInterest { get; set; }
        public virtual ProviderIdentifierType ProviderIdentifierType { get; set; }
    }
}
