// Stand-in for Enterprise Library Validation: the check behind [DomainValidator].
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    using System;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Fails a value outside the domain, or with negated a value inside it.
    /// </summary>
    internal class DomainValidator : Validator
    {
        private readonly object[] domain;
        private readonly bool negated;

        public DomainValidator(object[] domain, bool negated, string tag)
            : base(null, tag)
        {
            this.domain = domain;
            this.negated = negated;
        }

        protected override string DefaultMessageTemplate
        {
            get { return negated ? "The value must not be one of: {3}." : "The value must be one of: {3}."; }
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            bool inDomain = domain.Any(item => Equals(item, objectToValidate));
            if (inDomain == negated)
            {
                // This stub always formats DefaultMessageTemplate and ignores any MessageTemplate
                // set on the validator, unlike Enterprise Library, whose validators use a given
                // message template.
                LogValidationResult(
                    validationResults,
                    string.Format(CultureInfo.CurrentCulture, DefaultMessageTemplate, objectToValidate, key, Tag, string.Join(", ", domain)),
                    currentTarget,
                    key);
            }
        }
    }
}
