/*
 * Records one change of a given type made to a provider organisation, location, link or
 * individual.
 */
namespace HIPS.P2P.Common.Model
{
    public class Change : ModelBase
    {
        public int ChangeId { get; set; }
        public int ChangeTypeId { get; set; }
        /// <summary>
        /// The four target ids are all nullable, and nothing in this class limits how many of them
        /// are set on one change.
        /// </summary>
        public int? ProviderOrganisationId { get; set; }
        public int? ProviderLocationId { get; set; }
        public int? ProviderLinkId { get; set; }
        public int? ProviderIndividualId { get; set; }
        public virtual ProviderIndividual ProviderIndividual { get; set; }
        public virtual ProviderLink ProviderLink { get; set; }
        public virtual ProviderLocation ProviderLocation { get; set; }
        public virtual ProviderOrganisation ProviderOrganisation { get; set; }
        public virtual ChangeType ChangeType { get; set; }
    }
}
