// Stand-in for Enterprise Library Validation: [DateTimeRangeValidator("lower", "upper")] and
// the form with boundary types; the bounds are ISO 8601 date-time strings.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    using System;
    using System.Globalization;

    /// <summary>
    /// The date-time lies within the range; the two-string form includes both bounds.
    /// </summary>
    public sealed class DateTimeRangeValidatorAttribute : ValidatorAttribute
    {
        private readonly DateTime lowerBound;
        private readonly RangeBoundaryType lowerBoundType;
        private readonly DateTime upperBound;
        private readonly RangeBoundaryType upperBoundType;

        public DateTimeRangeValidatorAttribute(string lowerBound, string upperBound)
            : this(lowerBound, RangeBoundaryType.Inclusive, upperBound, RangeBoundaryType.Inclusive)
        {
        }

        public DateTimeRangeValidatorAttribute(string lowerBound, RangeBoundaryType lowerBoundType, string upperBound, RangeBoundaryType upperBoundType)
        {
            this.lowerBound = Parse(lowerBound);
            this.lowerBoundType = lowerBoundType;
            this.upperBound = Parse(upperBound);
            this.upperBoundType = upperBoundType;
        }

        protected override Validator DoCreateValidator(Type targetType)
        {
            return new RangeValidator(lowerBound, lowerBoundType, upperBound, upperBoundType, Tag);
        }

        private static DateTime Parse(string value)
        {
            return value == null ? default(DateTime) : DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }
    }
}
