// Stand-in for Enterprise Library Validation: [NotNullValidator], the value must be given;
// with Negated = true it must be null.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    using System;

    /// <summary>
    /// The value must not be null (Negated: must be null).
    /// </summary>
    public sealed class NotNullValidatorAttribute : ValidatorAttribute
    {
        public bool Negated { get; set; }

        protected override Validator DoCreateValidator(Type targetType)
        {
            return new NotNullValidator(Negated, Tag);
        }
    }
}
