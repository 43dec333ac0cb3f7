/*
 * Stores an organisation's HPI-O value for one accessing organisation network, with its legal
 * name, ABN, ACN and optional status and validation date.
 */
using System;

namespace HIPS.P2P.Common.Model
{
    public class ProviderOrganisationHpio : ModelBase
    {
        /// <summary>
        /// Carries no id of its own; a row is described by the organisation and network ids
        /// together.
        /// </summary>
        public int ProviderOrganisationId { get; set; }
        public int AccessingOrganisationNetworkId { get; set; }
        /// <summary>
        /// Nullable, so an HPI-O may have no status at all.
        /// </summary>
        public int? ProviderIdentifierStatusId { get; set; }
        public string Value { get; set; }
        public string LegalName { get; set; }
        public string ABN { get; set; }
        public string ACN { get; set; }
        /// <summary>
        /// Null when the HPI-O has not been validated yet.
        /// </summary>
        public DateTime? DateLastValidated { get; set; }
        public virtual ProviderIdentifierStatus ProviderIdentifierStatus { get; set; }
        public virtual ProviderOrganisation ProviderOrganisation { get; set; }
        public virtual AccessingOrganisationNetwork AccessingOrganisationNetwork { get; set; }
    }
}
