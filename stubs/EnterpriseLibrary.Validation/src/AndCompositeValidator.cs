// Stand-in for Enterprise Library Validation: the default composition of several validators on
// one member; every one runs and each failure is reported.
using System.Collections.Generic;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// Passes only when every validator passes.
    /// </summary>
    internal class AndCompositeValidator : Validator
    {
        private readonly List<Validator> validators;

        public AndCompositeValidator(List<Validator> validators)
            : base(null, null)
        {
            this.validators = validators;
        }

        protected override string DefaultMessageTemplate
        {
            get { return string.Empty; }
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            foreach (var validator in validators)
            {
                validator.DoValidate(objectToValidate, currentTarget, key, validationResults);
            }
        }
    }
}
