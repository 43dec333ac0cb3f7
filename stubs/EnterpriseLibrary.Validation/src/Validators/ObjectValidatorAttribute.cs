// Stand-in for Enterprise Library Validation: [ObjectValidator], the member's object is
// validated by the rules of its own type, under targetRuleset (default: the default ruleset).
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    using System;

    /// <summary>
    /// Validates the member's object by the rules of the member's declared type, or with
    /// ValidateActualType by those of the object's actual type. A null object passes.
    /// </summary>
    public sealed class ObjectValidatorAttribute : ValidatorAttribute
    {
        private readonly string targetRuleset;

        public ObjectValidatorAttribute()
            : this(string.Empty)
        {
        }

        public ObjectValidatorAttribute(string targetRuleset)
        {
            this.targetRuleset = targetRuleset;
        }

        public bool ValidateActualType { get; set; }

        protected override Validator DoCreateValidator(Type targetType)
        {
            return new ObjectValidator(
                ValidateActualType ? null : targetType,
                ValidationFactory.DefaultCompositeValidatorFactory,
                targetRuleset);
        }
    }
}
