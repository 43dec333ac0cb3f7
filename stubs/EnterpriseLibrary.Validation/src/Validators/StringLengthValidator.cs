// Stand-in for Enterprise Library Validation: the check behind [StringLengthValidator].
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    using System.Globalization;

    /// <summary>
    /// Fails a value that is null, not a string, or of a length outside the bounds.
    /// </summary>
    internal class StringLengthValidator : Validator
    {
        private readonly int lowerBound;
        private readonly int upperBound;

        public StringLengthValidator(int lowerBound, int upperBound, string tag)
            : base(null, tag)
        {
            this.lowerBound = lowerBound;
            this.upperBound = upperBound;
        }

        protected override string DefaultMessageTemplate
        {
            get { return "The length of the value must be from {3} to {4} characters."; }
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            var value = objectToValidate as string;
            if (value == null || value.Length < lowerBound || value.Length > upperBound)
            {
                LogValidationResult(
                    validationResults,
                    string.Format(CultureInfo.CurrentCulture, DefaultMessageTemplate, objectToValidate, key, Tag, lowerBound, upperBound),
                    currentTarget,
                    key);
            }
        }
    }
}
