// Stand-in for Enterprise Library Validation: [RelativeDateTimeValidator(lower, lowerUnit,
// upper, upperUnit)], the date-time must lie within bounds counted from the time of validation.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    using System;

    /// <summary>
    /// The date-time lies from now plus lowerBound lowerUnits to now plus upperBound upperUnits,
    /// both included.
    /// </summary>
    public sealed class RelativeDateTimeValidatorAttribute : ValidatorAttribute
    {
        private readonly int lowerBound;
        private readonly DateTimeUnit lowerUnit;
        private readonly int upperBound;
        private readonly DateTimeUnit upperUnit;

        public RelativeDateTimeValidatorAttribute(int lowerBound, DateTimeUnit lowerUnit, int upperBound, DateTimeUnit upperUnit)
        {
            this.lowerBound = lowerBound;
            this.lowerUnit = lowerUnit;
            this.upperBound = upperBound;
            this.upperUnit = upperUnit;
        }

        protected override Validator DoCreateValidator(Type targetType)
        {
            return new RelativeDateTimeValidator(lowerBound, lowerUnit, upperBound, upperUnit, Tag);
        }
    }
}
