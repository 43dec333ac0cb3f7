/*
 * Stores one name for a provider organisation together with its known-as type.
 */
namespace HIPS.P2P.Common.Model
{
    public partial class ProviderOrganisationName : ModelBase
    {
        /// <summary>
        /// There is no separate id property, unlike ProviderIndividualAlias, so a record is
        /// identified only by what these fields hold.
        /// </summary>
        public int ProviderOrganisationId { get; set; }
        public int KnownAsTypeReferenceItemId { get; set; }
        public string Value { get; set; }
    
        public virtual ProviderOrganisation ProviderOrganisation { get; set; }
        public virtual ReferenceItem KnownAsType { get; set; }
    }
}
