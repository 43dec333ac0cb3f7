/*
 * Links a provider organisation to one identifier value of a given ProviderIdentifierType, with an
 * optional identifier status.
 */
namespace HIPS.P2P.Common.Model
{
    using System;
    
    public partial class ProviderOrganisationIdentifier : ModelBase
    {
        public int ProviderOrganisationIdentifierId { get; set; }
        public int ProviderOrganisationId { get; set; }
        /// <summary>
        /// A null status id means no status is recorded; the type id, being a non-nullable int, is
        /// always present.
        /// </summary>
        public Nullable<int> ProviderIdentifierStatusId { get; set; }
        public int ProviderIdentifierTypeId { get; set; }
        public string Value { get; set; }
    
        public virtual ProviderIdentifierStatus ProviderIdentifierStatus { get; set; }
        public virtual ProviderIdentifierType ProviderIdentifierType { get; set; }
        public virtual ProviderOrganisation ProviderOrganisation { get; set; }
    }
}
