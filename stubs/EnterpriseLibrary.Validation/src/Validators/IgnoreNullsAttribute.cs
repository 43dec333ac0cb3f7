// Stand-in for Enterprise Library Validation: [IgnoreNulls], a null member value skips the
// member's default-ruleset validators.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    using System;

    /// <summary>
    /// Under the default ruleset a null value of this member is not checked at all.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class IgnoreNullsAttribute : Attribute
    {
    }
}
