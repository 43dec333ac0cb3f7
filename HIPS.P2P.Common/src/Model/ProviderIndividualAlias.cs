/*
 * Stores one alternative name for an individual provider: its text and the ReferenceItem that
 * gives its known-as type.
 */
namespace HIPS.P2P.Common.Model
{
    public partial class ProviderIndividualAlias : ModelBase
    {
        public int ProviderIndividualAliasId { get; set; }
        public int ProviderIndividualId { get; set; }
        /// <summary>
        /// The known-as type is required here, because it is a non-nullable id.
        /// </summary>
        public int KnownAsTypeReferenceItemId { get; set; }
        public string Value { get; set; }
    
        public virtual ProviderIndividual ProviderIndividual { get; set; }
        public virtual ReferenceItem KnownAsType { get; set; }
    }
}
