// Stand-in for Enterprise Library Validation: the check behind [ObjectCollectionValidator].
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    using System.Collections;

    /// <summary>
    /// Fails a value that is not a collection; otherwise validates each item that is not null.
    /// </summary>
    internal class ObjectCollectionValidator : Validator
    {
        private readonly ObjectValidator itemValidator;

        public ObjectCollectionValidator(ValidatorFactory validatorFactory, string tag)
            : base(null, tag)
        {
            itemValidator = new ObjectValidator(validatorFactory, string.Empty);
        }

        protected override string DefaultMessageTemplate
        {
            get { return "The value is not a collection."; }
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (objectToValidate == null)
            {
                return;
            }

            var items = objectToValidate as IEnumerable;
            if (items == null)
            {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
                return;
            }

            foreach (var item in items)
            {
                itemValidator.DoValidate(item, item, null, validationResults);
            }
        }
    }
}
