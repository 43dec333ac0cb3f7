// Stand-in for Enterprise Library Validation: the check behind [RangeValidator] and
// [DateTimeRangeValidator].
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Fails a null value, a value that cannot be compared with the bounds, or one outside them.
    /// </summary>
    internal class RangeValidator : Validator
    {
        private readonly IComparable lowerBound;
        private readonly RangeBoundaryType lowerBoundType;
        private readonly IComparable upperBound;
        private readonly RangeBoundaryType upperBoundType;

        public RangeValidator(IComparable lowerBound, RangeBoundaryType lowerBoundType, IComparable upperBound, RangeBoundaryType upperBoundType, string tag)
            : base(null, tag)
        {
            this.lowerBound = lowerBound;
            this.lowerBoundType = lowerBoundType;
            this.upperBound = upperBound;
            this.upperBoundType = upperBoundType;
        }

        protected override string DefaultMessageTemplate
        {
            get { return "The value must fall within the range {3} ({4}) - {5} ({6})."; }
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (!IsInRange(objectToValidate))
            {
                // As in DomainValidator, this stub always uses DefaultMessageTemplate here and
                // ignores any MessageTemplate given to the validator, unlike Enterprise Library,
                // which reports a given template.
                LogValidationResult(
                    validationResults,
                    string.Format(CultureInfo.CurrentCulture, DefaultMessageTemplate, objectToValidate, key, Tag, lowerBound, lowerBoundType, upperBound, upperBoundType),
                    currentTarget,
                    key);
            }
        }

        internal static bool IsInRange(object value, IComparable lower, RangeBoundaryType lowerType, IComparable upper, RangeBoundaryType upperType)
        {
            if (value == null)
            {
                return false;
            }

            return Satisfies(value, lower, lowerType, 1) && Satisfies(value, upper, upperType, -1);
        }

        private bool IsInRange(object value)
        {
            return IsInRange(value, lowerBound, lowerBoundType, upperBound, upperBoundType);
        }

        /// <summary>
        /// side 1: the value must lie above the bound; side -1: below it.
        /// </summary>
        private static bool Satisfies(object value, IComparable bound, RangeBoundaryType type, int side)
        {
            if (type == RangeBoundaryType.Ignore)
            {
                return true;
            }

            int comparison;
            try
            {
                var comparable = (IComparable)Convert.ChangeType(value, bound.GetType(), CultureInfo.InvariantCulture);
                comparison = comparable.CompareTo(bound) * side;
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException)
            {
                return false;
            }

            return comparison > 0 || (comparison == 0 && type == RangeBoundaryType.Inclusive);
        }
    }
}
