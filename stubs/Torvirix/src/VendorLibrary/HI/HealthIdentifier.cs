// Stand-in for the Torvirix vendor library (HI service): the number checks the HI-service
// stand-in applies to the identifiers in a request.
using System.Linq;

namespace Torvirix.VendorLibrary.HI
{
    /// <summary>
    /// Checks and normalises healthcare identifier and Medicare card numbers.
    /// </summary>
    internal static class HealthIdentifier
    {
        /// <summary>Prefix of an IHI.</summary>
        internal const string IhiPrefix = "800360";

        /// <summary>Prefix of an HPI-I.</summary>
        internal const string HpiiPrefix = "800361";

        /// <summary>Prefix of an HPI-O.</summary>
        internal const string HpioPrefix = "800362";

        /// <summary>
        /// The bare number of an identifier given bare or in qualified URI form.
        /// </summary>
        internal static string Unqualify(string identifier)
        {
            if (string.IsNullOrWhiteSpace(identifier))
            {
                return null;
            }
            string value = identifier.Trim();
            return value.Substring(value.LastIndexOf('/') + 1);
        }

        /// <summary>
        /// Whether the number is 16 digits with the given prefix and a valid Luhn check digit.
        /// </summary>
        internal static bool IsValid(string number, string prefix)
        {
            if (number == null || number.Length != 16 || !number.All(char.IsDigit) || !number.StartsWith(prefix))
            {
                return false;
            }

            int sum = 0;
            for (int i = 0; i < number.Length; i++)
            {
                int digit = number[number.Length - 1 - i] - '0';
                if (i % 2 == 1)
                {
                    digit *= 2;
                    if (digit > 9)
                    {
                        digit -= 9;
                    }
                }
                sum += digit;
            }
            return sum % 10 == 0;
        }

        /// <summary>
        /// Whether the Medicare card number is 10 digits, starts with 2 to 6, and its 9th digit is
        /// the weighted check digit of the first eight.
        /// </summary>
        internal static bool IsValidMedicareCardNumber(string number)
        {
            if (number == null || number.Length != 10 || !number.All(char.IsDigit) || number[0] < '2' || number[0] > '6')
            {
                return false;
            }

            int[] weights = { 1, 3, 7, 9, 1, 3, 7, 9 };
            int sum = 0;
            for (int i = 0; i < weights.Length; i++)
            {
                sum += (number[i] - '0') * weights[i];
            }
            return sum % 10 == number[8] - '0';
        }
    }
}
