// Stand-in for Enterprise Library Validation: the units of a relative date-time bound.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Unit in which a bound of [RelativeDateTimeValidator] is counted from now.
    /// </summary>
    public enum DateTimeUnit
    {
        None,
        Second,
        Minute,
        Hour,
        Day,
        Month,
        Year
    }
}
