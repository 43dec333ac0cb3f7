// Stand-in for Enterprise Library Validation: [ValidatorComposition(CompositionType.Or)] on a
// member; the value passes when any one of its validators passes.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// Passes when one validator passes; otherwise reports one failure that names every
    /// alternative's message.
    /// </summary>
    internal class OrCompositeValidator : Validator
    {
        private readonly List<Validator> validators;

        public OrCompositeValidator(List<Validator> validators)
            : base(null, null)
        {
            this.validators = validators;
        }

        protected override string DefaultMessageTemplate
        {
            get { return "None of the alternatives holds: {0}"; }
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            var failures = new List<ValidationResult>();
            foreach (var validator in validators)
            {
                var results = new ValidationResults();
                validator.DoValidate(objectToValidate, currentTarget, key, results);
                if (results.IsValid)
                {
                    return;
                }

                failures.AddRange(results);
            }

            LogValidationResult(
                validationResults,
                string.Format(DefaultMessageTemplate, string.Join(" Or ", failures.Select(f => f.Message))),
                currentTarget,
                key);
        }
    }
}
