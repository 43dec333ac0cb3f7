// Stand-in for Enterprise Library Validation: [ObjectCollectionValidator], every item of the
// member's collection is validated by the rules of the item's actual type.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    using System;

    /// <summary>
    /// Validates each item of a collection under the default ruleset. A null collection passes.
    /// </summary>
    public sealed class ObjectCollectionValidatorAttribute : ValidatorAttribute
    {
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new ObjectCollectionValidator(ValidationFactory.DefaultCompositeValidatorFactory, Tag);
        }
    }
}
