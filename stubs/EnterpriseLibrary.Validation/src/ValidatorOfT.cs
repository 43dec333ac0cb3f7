// Stand-in for Enterprise Library Validation: the typed validator base the project's own
// validators (UriValidator, UriListValidator, LuhnCheckDigitValidator) derive from.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// A validator for values of type T. A value of another type fails without reaching the
    /// typed check; null reaches it when T can hold null.
    /// </summary>
    public abstract class Validator<T> : Validator
    {
        protected Validator(string messageTemplate, string tag)
            : base(messageTemplate, tag)
        {
        }

        public sealed override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            bool nullAllowed = !typeof(T).IsValueType || Nullable.GetUnderlyingType(typeof(T)) != null;
            if (objectToValidate is T || (objectToValidate == null && nullAllowed))
            {
                DoValidate((T)objectToValidate, currentTarget, key, validationResults);
            }
            else
            {
                LogValidationResult(
                    validationResults,
                    string.Format("The value is not of type {0}.", typeof(T).FullName),
                    currentTarget,
                    key);
            }
        }

        protected abstract void DoValidate(T objectToValidate, object currentTarget, string key, ValidationResults validationResults);
    }
}
