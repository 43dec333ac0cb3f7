// Stand-in for Enterprise Library Validation: [RangeValidator(lower, lowerType, upper,
// upperType)] on whole-number members.
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    using System;

    /// <summary>
    /// The value lies within the range.
    /// </summary>
    public sealed class RangeValidatorAttribute : ValidatorAttribute
    {
        private readonly int lowerBound;
        private readonly RangeBoundaryType lowerBoundType;
        private readonly int upperBound;
        private readonly RangeBoundaryType upperBoundType;

        /// <summary>
        /// This stub takes only int bounds, while the library's attribute also has constructors for
        /// double, long and DateTime bounds.
        /// </summary>
        public RangeValidatorAttribute(int lowerBound, RangeBoundaryType lowerBoundType, int upperBound, RangeBoundaryType upperBoundType)
        {
            this.lowerBound = lowerBound;
            this.lowerBoundType = lowerBoundType;
            this.upperBound = upperBound;
            this.upperBoundType = upperBoundType;
        }

        protected override Validator DoCreateValidator(Type targetType)
        {
            return new RangeValidator(lowerBound, lowerBoundType, upperBound, upperBoundType, Tag);
        }
    }
}
