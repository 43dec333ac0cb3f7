// Stand-in for Enterprise Library Validation: the check behind [RelativeDateTimeValidator];
// the bounds are worked out from the clock each time a value is checked.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Fails a value that is not a date-time or lies outside now plus the bounds (UTC values are
    /// compared with the UTC clock, others with local time).
    /// </summary>
    internal class RelativeDateTimeValidator : Validator
    {
        private readonly int lowerBound;
        private readonly DateTimeUnit lowerUnit;
        private readonly int upperBound;
        private readonly DateTimeUnit upperUnit;

        public RelativeDateTimeValidator(int lowerBound, DateTimeUnit lowerUnit, int upperBound, DateTimeUnit upperUnit, string tag)
            : base(null, tag)
        {
            this.lowerBound = lowerBound;
            this.lowerUnit = lowerUnit;
            this.upperBound = upperBound;
            this.upperUnit = upperUnit;
        }

        protected override string DefaultMessageTemplate
        {
            get { return "The date must fall within the range {3} - {4}."; }
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            var now = objectToValidate is DateTime && ((DateTime)objectToValidate).Kind == DateTimeKind.Utc ? DateTime.UtcNow : DateTime.Now;
            var lower = Add(now, lowerBound, lowerUnit);
            var upper = Add(now, upperBound, upperUnit);

            if (!(objectToValidate is DateTime)
                || !RangeValidator.IsInRange(objectToValidate, lower, RangeBoundaryType.Inclusive, upper, RangeBoundaryType.Inclusive))
            {
                LogValidationResult(
                    validationResults,
                    string.Format(CultureInfo.CurrentCulture, DefaultMessageTemplate, objectToValidate, key, Tag, lower, upper),
                    currentTarget,
                    key);
            }
        }

        private static DateTime Add(DateTime now, int amount, DateTimeUnit unit)
        {
            switch (unit)
            {
                case DateTimeUnit.Second: return now.AddSeconds(amount);
                case DateTimeUnit.Minute: return now.AddMinutes(amount);
                case DateTimeUnit.Hour: return now.AddHours(amount);
                case DateTimeUnit.Day: return now.AddDays(amount);
                case DateTimeUnit.Month: return now.AddMonths(amount);
                case DateTimeUnit.Year: return now.AddYears(amount);
                default: return now;
            }
        }
    }
}
