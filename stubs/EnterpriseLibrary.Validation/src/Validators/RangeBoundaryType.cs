// Stand-in for Enterprise Library Validation: how a bound of a range check applies.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Ignore: no bound on this side; Inclusive: the bound itself passes; Exclusive: it fails.
    /// </summary>
    public enum RangeBoundaryType
    {
        Ignore,
        Inclusive,
        Exclusive
    }
}
