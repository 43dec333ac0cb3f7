// Stand-in for Enterprise Library Validation: the validator of one type under one ruleset,
// running the member validators and then the self validation methods on an object.
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// Checks every validated member of an object, then calls its self validation methods.
    /// </summary>
    internal class TypeValidator : Validator
    {
        private readonly List<Validator> memberValidators;
        private readonly List<MethodInfo> selfValidations;

        public TypeValidator(List<Validator> memberValidators, List<MethodInfo> selfValidations)
            : base(null, null)
        {
            this.memberValidators = memberValidators;
            this.selfValidations = selfValidations;
        }

        protected override string DefaultMessageTemplate
        {
            get { return string.Empty; }
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            foreach (var validator in memberValidators)
            {
                validator.DoValidate(objectToValidate, objectToValidate, null, validationResults);
            }

            foreach (var method in selfValidations)
            {
                try
                {
                    method.Invoke(objectToValidate, new object[] { validationResults });
                }
                catch (TargetInvocationException ex)
                {
                    validationResults.AddResult(new ValidationResult(ex.InnerException.Message, objectToValidate, method.Name, null, null));
                }
            }
        }
    }
}
