// Stand-in for Enterprise Library Validation: marks a class whose [SelfValidation] methods are
// run when an object of it is validated.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// The class declares self validation methods.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class HasSelfValidationAttribute : Attribute
    {
    }
}
