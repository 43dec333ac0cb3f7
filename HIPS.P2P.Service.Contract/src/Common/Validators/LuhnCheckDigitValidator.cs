/*
 * Provides a validation attribute and validator that accept a string only if it is a 15-digit
 * identifier followed by its correct Luhn check digit. The attribute builds the validator with its
 * tag; DoValidate calls ValidateLuhnCheckDigit, which strips spaces and dashes, takes up to the
 * first 15 characters, asks CalculateLuhnCheckDigit to rebuild the full value, and compares that
 * with the stripped input. Every exception on the way ends as a failed validation result rather
 * than escaping.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.P2P.Service.Contract.Common.Validators
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class LuhnCheckDigitValidatorAttribute : ValidatorAttribute
    {
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new LuhnCheckDigitValidator(Tag);
        }
    }

    public class LuhnCheckDigitValidator : Validator<string>
    {
        public LuhnCheckDigitValidator(string tag)
            : base(string.Empty, tag)
        {
        }



        protected override string DefaultMessageTemplate
        {
            get { return "Luhn Check Digit is not valid."; }
        }

        /// <summary>
        /// A false result and any exception, including the null argument exception, record the same
        /// default message, so the results do not say which case occurred.
        /// </summary>
        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            try
            {
                if (!this.ValidateLuhnCheckDigit(objectToValidate))
                {
                    LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
                }
            }
            catch (Exception)
            {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }

        private Boolean ValidateLuhnCheckDigit(string healthIdentifierWithLuhnCheckDigit)
        {   
            String LuhnCheckDigitCalculation = String.Empty;

            // verify nulls
            if (healthIdentifierWithLuhnCheckDigit == null)
            {
                throw new System.ArgumentException("INVALID Health Identifier - null value");
            }

            // remove any spaces or dashes
            healthIdentifierWithLuhnCheckDigit = healthIdentifierWithLuhnCheckDigit.Replace(" ", string.Empty).Replace("-", string.Empty);
            

            // take the first 15 characters
            try{
                // After stripping, a 15-character input rebuilds to 16 characters and never
                // matches; only a 16-character input whose first 15 digits produce its last digit
                // passes, and longer inputs fail the final comparison.
                String healthIdentifier = healthIdentifierWithLuhnCheckDigit;

                //If the FIN given is greater than 15 characters, just take the first 15

                if (healthIdentifierWithLuhnCheckDigit.Length > 15)
                {
                    healthIdentifier = healthIdentifierWithLuhnCheckDigit.Substring(0, 15);
                }
                // A wrong length or a non-digit character makes the calculation throw, which is
                // turned into false below.
                LuhnCheckDigitCalculation = CalculateLuhnCheckDigit(healthIdentifier);
            }
            catch (Exception)
            {
                // Return false if calculation fails
                return false;
            }

            // compare against the healthIdnetifierWithLuhnCheckDigit
            return (LuhnCheckDigitCalculation == healthIdentifierWithLuhnCheckDigit);
        }

        /// <summary>
        /// Doubles every second digit starting from the rightmost of the 15, subtracting 9 from
        /// doubled values over 9, and sums them; the check digit is 10 minus the last digit of the
        /// sum, or 0 when that digit is 0. For 000000000000001 the 1 doubles to 2, the sum is 2,
        /// and the result is 0000000000000018.
        /// </summary>
        private String CalculateLuhnCheckDigit(string healthIdentifier)
        {
            String luhnTotalRounded = string.Empty;
            int luhnTotal = 0;
            Boolean alternate = true;

            // verify nulls
            if (healthIdentifier == null)
            {
                throw new System.ArgumentException("INVALID Health Identifier - null value");
            }

            // remove any spaces or dashes
            healthIdentifier = healthIdentifier.Replace(" ", string.Empty).Replace("-", string.Empty);

            int calc;
            int temporaryValue;
            int calculation;
            string healthIdentifierWithLuhnCheckDigit;

            if (healthIdentifier.Length == 15)
            {
                try
                {
                    for (temporaryValue = 14; temporaryValue >= 0; temporaryValue--)
                    {
                        calculation = System.Convert.ToInt32(healthIdentifier.Substring(temporaryValue, 1));

                        if (alternate)
                        {
                            calculation = calculation * 2;
                            if (calculation > 9)
                            {
                                calculation = calculation - 9;
                            }
                        }
                        alternate = (!alternate);

                        luhnTotal = luhnTotal + calculation;
                    }

                    // Reads the last decimal digit of the total from its text form, the same as
                    // total modulo 10 for these non-negative sums; a sum of 30 gives 0 and so
                    // check digit 0.
                    calc = System.Convert.ToInt32(luhnTotal.ToString().Substring(luhnTotal.ToString().Length - 1, 1));
                    if (calc > 0)
                    {
                        calc = 10 - calc;
                    }
                    luhnTotalRounded = calc.ToString();

                    healthIdentifierWithLuhnCheckDigit = healthIdentifier + luhnTotalRounded;

                }
                catch (Exception)
                {
                    // Any failure inside, such as Convert.ToInt32 throwing on a non-digit
                    // character, is rethrown as a general exception carrying the identifier.
                    throw new System.Exception(String.Format("ERROR calcualting health identifier LUNH check digit: {0}", healthIdentifier));
                }
            }
            else
            {
                throw new System.ArgumentException(String.Format("INVALID Health Identifier - must be 15 digits : {0}", healthIdentifier));
            }

            return healthIdentifierWithLuhnCheckDigit;
        }
    }
}
