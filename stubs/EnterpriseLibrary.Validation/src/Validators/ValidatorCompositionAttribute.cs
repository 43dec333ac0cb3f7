// Stand-in for Enterprise Library Validation: [ValidatorComposition(CompositionType.Or)] on a
// member, its default-ruleset validators combine as alternatives.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    using System;

    /// <summary>
    /// Says how the member's default-ruleset validators combine.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class ValidatorCompositionAttribute : Attribute
    {
        public ValidatorCompositionAttribute(CompositionType compositionType)
        {
            CompositionType = compositionType;
        }

        public CompositionType CompositionType { get; private set; }
    }
}
