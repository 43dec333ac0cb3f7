// Stand-in for Enterprise Library Validation: [StringLengthValidator(lower, upper)], the
// string's length must lie between the bounds, both included.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    using System;

    /// <summary>
    /// The value is a string whose length lies from lowerBound to upperBound.
    /// </summary>
    public sealed class StringLengthValidatorAttribute : ValidatorAttribute
    {
        private readonly int lowerBound;
        private readonly int upperBound;

        public StringLengthValidatorAttribute(int lowerBound, int upperBound)
        {
            this.lowerBound = lowerBound;
            this.upperBound = upperBound;
        }

        protected override Validator DoCreateValidator(Type targetType)
        {
            return new StringLengthValidator(lowerBound, upperBound, Tag);
        }
    }
}
