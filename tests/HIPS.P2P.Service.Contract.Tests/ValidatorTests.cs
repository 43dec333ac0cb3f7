/*
 * Calls LuhnCheckDigitValidator, UriValidator and UriListValidator directly, each built with a
 * null argument, and states the expected IsValid for one inline input per case.
 */
using System.Collections.Generic;
using HIPS.P2P.Service.Contract.Common.Validators;
using Xunit;

namespace HIPS.P2P.Service.Contract.Tests
{
    /// <summary>
    /// The branches of the contract's own validators.
    /// </summary>
    public class ValidatorTests
    {
        /// <summary>
        /// Spaces and hyphens are ignored, but 15 or 17 digits, a letter or null all fail.
        /// </summary>
        [Theory]
        [InlineData("8003620000000013", true)]
        [InlineData("8003 6200-0000 0013", true)]
        [InlineData("800362000000001", false)]
        [InlineData("80036200000000130", false)]
        [InlineData("80036200000000X3", false)]
        [InlineData(null, false)]
        public void LuhnCheckDigitPassesOnlySixteenDigitsWithTheirCheckDigit(string value, bool valid)
        {
            Assert.Equal(valid, new LuhnCheckDigitValidator(null).Validate(value).IsValid);
        }

        [Theory]
        [InlineData("urn:uuid:3f2504e0-4f89-11d3-9a0c-0305e82c3301", true)]
        [InlineData("messages/1", false)]
        [InlineData(null, false)]
        public void UriMustBeAbsolute(string value, bool valid)
        {
            Assert.Equal(valid, new UriValidator(null).Validate(value).IsValid);
        }

        /// <summary>
        /// An empty list passes, while a null list or a list holding one relative item fails with a
        /// single "URI is not valid." result.
        /// </summary>
        [Theory]
        [InlineData(new string[0], true)]
        [InlineData(new[] { "http://host/a", "messages/1" }, false)]
        [InlineData(null, false)]
        public void UriListNeedsEveryItemAbsolute(string[] values, bool valid)
        {
            var list = values == null ? null : new List<string>(values);
            var results = new UriListValidator(null).Validate(list);

            Assert.Equal(valid, results.IsValid);
            if (!valid) Assert.Equal("URI is not valid.", Assert.Single(results).Message);
        }
    }
}
