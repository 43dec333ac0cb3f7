/*
 * Names a provider status by code and description and gathers the individuals and organisations
 * that hold it.
 */
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
    public class ProviderStatus : ModelBase
    {
        /// <summary>
        /// Both collections start empty, so a status can be used before any provider refers to it.
        /// </summary>
        public ProviderStatus()
        {
            ProviderIndividuals = new List<ProviderIndividual>();
            ProviderOrganisations = new List<ProviderOrganisation>();
        }

        public int ProviderStatusId { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public virtual ICollection<ProviderIndividual> ProviderIndividuals { get; set; }
        public virtual ICollection<ProviderOrganisation> ProviderOrganisations { get; set; }
    }
}
