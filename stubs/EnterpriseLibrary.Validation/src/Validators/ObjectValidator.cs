// Stand-in for Enterprise Library Validation: validates an object by the validation attributes
// and self validations of its type under one ruleset; it is also the check behind
// [ObjectValidator].
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    using System;

    /// <summary>
    /// Validates a whole object, following [ObjectValidator] and [ObjectCollectionValidator]
    /// members into the objects they hold. A null object passes.
    /// </summary>
    public class ObjectValidator : Validator
    {
        private readonly Type targetType;
        private readonly ValidatorFactory validatorFactory;
        private readonly string targetRuleset;

        /// <summary>
        /// Validates objects by the rules of their actual type under targetRuleset (empty: the
        /// default ruleset).
        /// </summary>
        public ObjectValidator(ValidatorFactory validatorFactory, string targetRuleset)
            : this(null, validatorFactory, targetRuleset)
        {
        }

        internal ObjectValidator(Type targetType, ValidatorFactory validatorFactory, string targetRuleset)
            : base(null, null)
        {
            this.targetType = targetType;
            this.validatorFactory = validatorFactory;
            this.targetRuleset = targetRuleset ?? string.Empty;
        }

        protected override string DefaultMessageTemplate
        {
            get { return "The value is not of type {3}."; }
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (objectToValidate == null)
            {
                return;
            }

            if (targetType != null && !targetType.IsInstanceOfType(objectToValidate))
            {
                LogValidationResult(validationResults, string.Format(DefaultMessageTemplate, objectToValidate, key, Tag, targetType.FullName), currentTarget, key);
                return;
            }

            validatorFactory
                .CreateValidator(targetType ?? objectToValidate.GetType(), targetRuleset)
                .DoValidate(objectToValidate, objectToValidate, null, validationResults);
        }
    }
}
