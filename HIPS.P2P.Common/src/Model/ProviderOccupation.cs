/*
 * Links a provider individual to one occupation held as a reference item, with no id of its own.
 */
namespace HIPS.P2P.Common.Model
{
    public class ProviderOccupation : ModelBase
    {
        public int ProviderIndividualId { get; set; }

        public int OccupationReferenceItemId { get; set; }

        public virtual ProviderIndividual ProviderIndividual { get; set; }

        public virtual ReferenceItem Occupation { get; set; }

    }
}
