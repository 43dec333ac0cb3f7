// Stand-in for Enterprise Library Validation: reads one property of the object being
// validated and hands the value to the property's validators under the property's name.
using System.Reflection;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// Validates the value of one property; with IgnoreNulls a null value is not checked.
    /// </summary>
    internal class PropertyValueValidator : Validator
    {
        private readonly PropertyInfo property;
        private readonly Validator valueValidator;
        private readonly bool ignoreNulls;

        public PropertyValueValidator(PropertyInfo property, Validator valueValidator, bool ignoreNulls)
            : base(null, null)
        {
            this.property = property;
            this.valueValidator = valueValidator;
            this.ignoreNulls = ignoreNulls;
        }

        protected override string DefaultMessageTemplate
        {
            get { return "The value of {1} could not be read."; }
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            object value;
            try
            {
                value = property.GetValue(objectToValidate, null);
            }
            catch (TargetInvocationException)
            {
                LogValidationResult(validationResults, GetMessage(null, property.Name), objectToValidate, property.Name);
                return;
            }

            if (value == null && ignoreNulls)
            {
                return;
            }

            valueValidator.DoValidate(value, objectToValidate, property.Name, validationResults);
        }
    }
}
