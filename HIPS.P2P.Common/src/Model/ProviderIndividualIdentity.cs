/*
 * Bundles what identifies an individual provider for a caller: one identifier record, one HPII
 * record, and the family and given names, none of them required to be set.
 */
namespace HIPS.P2P.Common.Model
{
    public partial class ProviderIndividualIdentity
    {
        public ProviderIndividualIdentifier Identifier { get; set; }
        public ProviderIndividualHpii Hpii { get; set; }
        public string FamilyName { get; set; }
        public string GivenName { get; set; }
    }
}
