/*
 * Validator and attribute that accept a string only when it parses as an absolute URI, recording
 * the default message otherwise.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.P2P.Service.Contract.Common.Validators
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class UriValidatorAttribute : ValidatorAttribute
    {
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new UriValidator(Tag);
        }
    }

    public class UriValidator : Validator<string>
    {
        public UriValidator(string tag)
            : base(string.Empty, tag)
        {
        }

        protected override string DefaultMessageTemplate
        {
            get { return "URI is not valid."; }
        }

        /// <summary>
        /// Any exception raised during the check is recorded as a failure instead of propagating to
        /// the caller.
        /// </summary>
        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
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
        /// UriKind.Absolute rejects relative references, so a scheme-qualified value passes while a
        /// bare path fails; a null value makes TryCreate return false rather than throw.
        /// </summary>
        private Boolean ValidateUri(string value)
        {
            Uri uriResult;
            return Uri.TryCreate(value, UriKind.Absolute, out uriResult);
        }
    }
}
