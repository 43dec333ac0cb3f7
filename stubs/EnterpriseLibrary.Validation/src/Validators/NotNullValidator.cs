// Stand-in for Enterprise Library Validation: the check behind [NotNullValidator].
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Fails a null value, or with negated a value that is not null.
    /// </summary>
    internal class NotNullValidator : Validator
    {
        private readonly bool negated;

        public NotNullValidator(bool negated, string tag)
            : base(null, tag)
        {
            this.negated = negated;
        }

        protected override string DefaultMessageTemplate
        {
            get { return negated ? "The value must be null." : "The value cannot be null."; }
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if ((objectToValidate == null) != negated)
            {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }
    }
}
