// Stand-in for Enterprise Library Validation: the base of the validation attributes, built-in
// and the project's own (UriValidatorAttribute, LuhnCheckDigitValidatorAttribute, ...).
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Puts a validator on a property. The validator belongs to Ruleset (empty: the default
    /// ruleset) and is built once per validated type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public abstract class ValidatorAttribute : Attribute
    {
        /// <summary>
        /// The ruleset the validator belongs to; empty is the default ruleset.
        /// </summary>
        public string Ruleset { get; set; }

        /// <summary>
        /// Tag copied into every failure the validator reports.
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// Builds the validator for a member of type targetType.
        /// </summary>
        protected abstract Validator DoCreateValidator(Type targetType);

        internal Validator CreateValidator(Type targetType)
        {
            return DoCreateValidator(targetType);
        }
    }
}
