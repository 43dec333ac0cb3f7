// Stand-in for Enterprise Library Validation: [DomainValidator(values..., Negated)], the value
// must be one of the given values; with Negated = true it must be none of them.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    using System;

    /// <summary>
    /// The value is one of domain (Negated: none of domain).
    /// </summary>
    public sealed class DomainValidatorAttribute : ValidatorAttribute
    {
        private readonly object[] domain;

        public DomainValidatorAttribute(params object[] domain)
        {
            this.domain = domain;
        }

        public bool Negated { get; set; }

        protected override Validator DoCreateValidator(Type targetType)
        {
            return new DomainValidator(domain, Negated, Tag);
        }
    }
}
