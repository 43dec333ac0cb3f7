/*
 * Links a provider location to one classification held as a reference item.
 */
namespace HIPS.P2P.Common.Model
{
    public class ProviderLocationClassification : ModelBase
    {
        /// <summary>
        /// Carries no id of its own, only the location id and the classification id.
        /// </summary>
        public int ProviderLocationId { get; set; }

        public int ClassificationReferenceItemId { get; set; }

        public virtual ProviderLocation ProviderLocation { get; set; }

        public virtual ReferenceItem Classification { get; set; }
    }
}
