/*
 * Validator and attribute that pass a list of strings only if every element parses as an absolute
 * URI; parse failures and exceptions both record the same default message.
 */
namespace HIPS.P2P.Service.Contract.Common.Validators
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

    public class UriListValidator : Validator<List<string>>
    {
        public UriListValidator(string tag)
            : base(string.Empty, tag)
        {
        }

        protected override string DefaultMessageTemplate
        {
            get { return "URI is not valid."; }
        }

        protected override void DoValidate(List<string> objectToValidate, object currentTarget, string key,
            ValidationResults validationResults)
        {
            try
            {
                if (!ValidateUri(objectToValidate))
                {
                    LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
                }
            }
            catch (Exception)
            {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }

        /// <summary>
        /// An empty list passes because All returns true without testing anything; a null element
        /// fails because TryCreate returns false for it; a null list makes All throw, which
        /// DoValidate records as a failure. Relative entries such as docs/a fail.
        /// </summary>
        private Boolean ValidateUri(List<string> values)
        {
            Uri uriResult;

            return values.All(value => Uri.TryCreate(value, UriKind.Absolute, out uriResult));
        }
    }

	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class UriListValidatorAttribute : ValidatorAttribute
    {
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new UriListValidator(Tag);
        }
    }
}
