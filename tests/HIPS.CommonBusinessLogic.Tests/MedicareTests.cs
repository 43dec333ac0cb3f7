/*
 * Checks Medicare card numbers through two static methods. One validates a number and returns null
 * when there is none. The other decides whether a change from one number to another means the IHI
 * must be validated again.
 */
using HIPS.CommonBusinessLogic;
using Xunit;

namespace HIPS.CommonBusinessLogic.Tests
{
    /// <summary>
    /// The checks of Medicare card numbers that the IHI search and the registration of patients
    /// rest on.
    /// </summary>
    public class MedicareTests
    {
        /// <summary>
        /// With weights 1, 3, 7, 9 repeated over the first eight digits, 3000000121 sums to 12,
        /// whose last digit 2 is its ninth digit. 3000000131 fails on that digit, and the
        /// nine-digit and letter cases fail on form. 1000000011 sums to 1, matching its ninth
        /// digit, yet is still invalid, so the check rests on more than the check digit.
        /// </summary>
        [Theory]
        [InlineData("3000000121", true)]
        [InlineData("6123456741", true)]
        [InlineData("3000000131", false)]
        [InlineData("1000000011", false)]
        [InlineData("300000012", false)]
        [InlineData("30000001A1", false)]
        public void CardNumberIsValidWhenItsNinthDigitIsTheWeightedCheckDigit(string medicareNumber, bool valid)
        {
            Assert.Equal(valid, Medicare.Validate(medicareNumber));
        }

        [Fact]
        public void NoCardNumberIsNeitherValidNorInvalid()
        {
            // The result is a nullable bool, so having no number is kept apart from having a wrong
            // one.
            Assert.Null(Medicare.Validate(null));
            Assert.Null(Medicare.Validate(string.Empty));
        }

        /// <summary>
        /// The first pair differ only in the last digit, so the same card reissued needs no new
        /// check. A different card does, and so does a first number, but an empty first number does
        /// not.
        /// </summary>
        [Theory]
        [InlineData("3000000121", "3000000122", false)]
        [InlineData("3000000121", "4000000221", true)]
        [InlineData(null, "3000000121", true)]
        [InlineData(null, "", false)]
        public void OnlyANewCardNeedsTheIhiValidatedAgainNotANewIssueOfTheSameCard(string oldNumber, string newNumber, bool needsValidation)
        {
            Assert.Equal(needsValidation, Medicare.ChangeNeedsIhiValidation(oldNumber, newNumber));
        }
    }
}
