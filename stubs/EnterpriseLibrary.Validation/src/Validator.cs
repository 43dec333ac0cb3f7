// Stand-in for Enterprise Library Validation: the base of every validator, built-in or the
// project's own. A validator checks one value and adds a ValidationResult for each failure.
using System.Globalization;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// Checks a value and reports failures into a ValidationResults.
    /// </summary>
    public abstract class Validator
    {
        protected Validator(string messageTemplate, string tag)
        {
            MessageTemplate = messageTemplate;
            Tag = tag;
        }

        /// <summary>
        /// Message used for a failure; null or empty falls back to DefaultMessageTemplate.
        /// </summary>
        public string MessageTemplate { get; set; }

        public string Tag { get; set; }

        /// <summary>
        /// Message used when no MessageTemplate is given. {0} is the value, {1} the key, {2} the tag.
        /// </summary>
        protected abstract string DefaultMessageTemplate { get; }

        /// <summary>
        /// Validates a target and returns its failures.
        /// </summary>
        public ValidationResults Validate(object target)
        {
            var results = new ValidationResults();
            Validate(target, results);
            return results;
        }

        /// <summary>
        /// Validates a target, adding its failures to the given results.
        /// </summary>
        public void Validate(object target, ValidationResults validationResults)
        {
            DoValidate(target, target, null, validationResults);
        }

        /// <summary>
        /// Checks objectToValidate, which is read from currentTarget under key.
        /// </summary>
        public abstract void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults);

        protected void LogValidationResult(ValidationResults validationResults, string message, object target, string key)
        {
            validationResults.AddResult(new ValidationResult(message, target, key, Tag, this));
        }

        /// <summary>
        /// The failure message: MessageTemplate, or DefaultMessageTemplate when that is empty,
        /// formatted with the value, the key and the tag.
        /// </summary>
        protected string GetMessage(object objectToValidate, string key)
        {
            string template = string.IsNullOrEmpty(MessageTemplate) ? DefaultMessageTemplate : MessageTemplate;
            return string.Format(CultureInfo.CurrentCulture, template, objectToValidate, key, Tag);
        }
    }
}
