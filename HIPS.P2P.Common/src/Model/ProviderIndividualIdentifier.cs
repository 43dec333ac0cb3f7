/*
 * Links an individual provider to one identifier value of a given ProviderIdentifierType, with an
 * optional identifier status.
 */
namespace HIPS.P2P.Common.Model
{
    using System;
    
    public partial class ProviderIndividualIdentifier : ModelBase
    {
        public int ProviderIndividualIdentifierId { get; set; }
        public int ProviderIndividualId { get; set; }
        /// <summary>
        /// The status is optional (null means none is set), while the identifier type is always
        /// required; ProviderLinkIdentifier, by contrast, requires both.
        /// </summary>
        public Nullable<int> ProviderIdentifierStatusId { get; set; }
        public int ProviderIdentifierTypeId { get; set; }
        public string Value { get; set; }
    
        public virtual ProviderIdentifierStatus ProviderIdentifierStatus { get; set; }
        public virtual ProviderIdentifierType ProviderIdentifierType { get; set; }
        public virtual ProviderIndividual ProviderIndividual { get; set; }
    }
}
