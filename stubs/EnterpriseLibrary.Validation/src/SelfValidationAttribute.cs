// Stand-in for Enterprise Library Validation: marks a method void M(ValidationResults) of a
// [HasSelfValidation] class that checks the object as a whole under the default ruleset.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// The method adds the object's own failures to the results it is given.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    public sealed class SelfValidationAttribute : Attribute
    {
    }
}
