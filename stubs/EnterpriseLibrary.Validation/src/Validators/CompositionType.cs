// Stand-in for Enterprise Library Validation: how the validators on one member combine.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// And: every validator must pass; Or: one passing validator is enough.
    /// </summary>
    public enum CompositionType
    {
        And,
        Or
    }
}
