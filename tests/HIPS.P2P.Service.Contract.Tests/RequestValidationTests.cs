/*
 * Runs Enterprise Library validation over contract request objects through Validate, which builds
 * an ObjectValidator for a ruleset from the default composite factory; the empty string selects
 * the default ruleset. Tests start from a request that passes, break one member, and then check
 * which member key the failures carry.
 */
using System;
using System.Linq;
using HIPS.P2P.Service.Contract.Common;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.DTO.UserIdentity;
using HIPS.P2P.Service.Contract.Directory.ProviderOrganisation.Message;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Xunit;

namespace HIPS.P2P.Service.Contract.Tests
{
    /// <summary>
    /// Requests checked by the rules on the HIPS.P2P.Service.Contract contract types, the way the P2P services check
    /// every request (HIPS.P2P.Service.Implementation ServiceBase.ValidateRequest).
    /// </summary>
    public class RequestValidationTests
    {
        private const string ValidHpio = "8003620000000013";

        private static ValidationResults Validate(object request, string ruleset = "")
        {
            return new ObjectValidator(ValidationFactory.DefaultCompositeValidatorFactory, ruleset).Validate(request);
        }

        /// <summary>
        /// AccessingHpio and the identifier value both use ValidHpio, which passes the Luhn check:
        /// doubling every second digit from the right and summing the digits gives 20.
        /// </summary>
        private static GetValidatedHpioRequest HpioRequest()
        {
            return new GetValidatedHpioRequest
            {
                User = new ProviderUser { AccessingHpio = ValidHpio, HpiI = "8003610000000014", FamilyName = "Citizen" },
                Identifier = new ProviderOrganisationIdentifier { Value = ValidHpio, Type = new ProviderIdentifierType { Code = "HPIO" } }
            };
        }

        [Fact]
        public void RequestWithValidHpioPasses()
        {
            Assert.True(Validate(HpioRequest()).IsValid);
        }

        [Theory]
        [InlineData("check digit", "AccessingHpio", "Luhn Check Digit is not valid.")]
        [InlineData("missing", "FamilyName", null)]
        [InlineData("too long", "GivenNames", null)]
        public void RequestBreakingARuleFailsUnderTheMember(string fault, string key, string message)
        {
            var request = HpioRequest();
            var user = (ProviderUser)request.User;
            // Only the last digit changes, from 3 to 0, so the Luhn sum drops from 20 to 17, which
            // is not a multiple of 10.
            if (fault == "check digit") user.AccessingHpio = "8003620000000010";
            if (fault == "missing") user.FamilyName = null;
            if (fault == "too long") user.GivenNames = new string('a', 101);

            var results = Validate(request);

            Assert.False(results.IsValid);
            // Every failure must name the broken member, so the rest of the baseline request
            // passes and failures are keyed by member name; a null message skips the text check.
            Assert.All(results, r => Assert.Equal(key, r.Key));
            if (message != null) Assert.Contains(results, r => r.Message == message);
        }

        [Theory]
        [InlineData(null, "", "ProviderOrganisationIdentity")]
        [InlineData("Clinic", "", null)]
        [InlineData("Clinic", Constants.ValidationRuleset.SEND_MESSAGE, "Identifier")]
        public void OrganisationIdentityNeedsIdentifierOrNameAndIdentifierToSend(string name, string ruleset, string failedKey)
        {
            var keys = Validate(new ProviderOrganisationIdentity { OrganisationName = name }, ruleset).Select(r => r.Key);

            // Keys are compared as a whole sequence. With no name, the failure is keyed by the
            // type itself. A name alone passes the default ruleset, and SEND_MESSAGE also needs
            // Identifier.
            Assert.Equal(failedKey == null ? new string[0] : new[] { failedKey }, keys);
        }

        [Theory]
        [InlineData(1, false)]
        [InlineData(0, true)]
        public void DateTimeRangeStartMustNotFollowEnd(int startAfterEndSeconds, bool valid)
        {
            var end = new DateTime(2024, 1, 1);
            // Start one second after End fails, while Start equal to End passes, so the rule lets
            // the two be equal.
            var results = Validate(new DateTimeRange { Start = end.AddSeconds(startAfterEndSeconds), End = end });

            Assert.Equal(valid, results.IsValid);
            if (!valid) Assert.Equal("If a value is provided for both Start and End, the value of Start must be prior to the value of End.", Assert.Single(results).Message);
        }
    }
}
