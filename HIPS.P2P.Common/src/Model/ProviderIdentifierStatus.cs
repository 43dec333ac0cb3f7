/*
 * Names a status, by code and description, that provider identifiers can carry, and gathers the
 * identifier rows of each kind that hold it. Identifiers shown in this model, such as
 * ProviderLocationIdentifier and ProviderOrganisationHpio, store the status as a nullable id, so
 * an identifier need not appear in any of these collections.
 */
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
    public class ProviderIdentifierStatus : ModelBase
    {
        /// <summary>
        /// All six collections start empty, so a status can be used before any identifier refers to
        /// it.
        /// </summary>
        public ProviderIdentifierStatus()
        {
            ProviderIndividualHpiis = new List<ProviderIndividualHpii>();
            ProviderIndividualIdentifiers = new List<ProviderIndividualIdentifier>();
            ProviderLinkIdentifiers = new List<ProviderLinkIdentifier>();
            ProviderLocationIdentifiers = new List<ProviderLocationIdentifier>();
            ProviderOrganisationHpios = new List<ProviderOrganisationHpio>();
            ProviderOrganisationIdentifiers = new List<ProviderOrganisationIdentifier>();
        }

        public int ProviderIdentifierStatusId { get; set; }
        /// <summary>
        /// Code and the numeric id are separate fields; nothing in this class ties one to the
        /// other.
        /// </summary>
        public string Code { get; set; }
        public string Description { get; set; }
        public virtual ICollection<ProviderIndividualHpii> ProviderIndividualHpiis { get; set; }
        public virtual ICollection<ProviderIndividualIdentifier> ProviderIndividualIdentifiers { get; set; }
        public virtual ICollection<ProviderLinkIdentifier> ProviderLinkIdentifiers { get; set; }
        public virtual ICollection<ProviderLocationIdentifier> ProviderLocationIdentifiers { get; set; }
        public virtual ICollection<ProviderOrganisationHpio> ProviderOrganisationHpios { get; set; }
        public virtual ICollection<ProviderOrganisationIdentifier> ProviderOrganisationIdentifiers { get; set; }
    }
}
