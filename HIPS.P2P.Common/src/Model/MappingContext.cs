/*
 * Carries three ProviderIdentifierType values that a caller sets and reads together.
 */
namespace HIPS.P2P.Common.Model
{
    public partial class MappingContext
    {
        public ProviderIdentifierType AbnType { get; set; }
        public ProviderIdentifierType AcnType { get; set; }
        public ProviderIdentifierType HpioType { get; set; }
    }
}
