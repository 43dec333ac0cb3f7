using System.Linq;

namespace HIPS.CommonBusinessLogic
{
    /// <summary>
    /// Checks Medicare card numbers. A card number has ten digits: eight that identify the card
    /// (the first from 2 to 6), a check digit, and the issue number of the card.
    /// </summary>
    public static class Medicare
    {
        /// <summary>
        /// The weights of the first eight digits in the check digit.
        /// </summary>
        private static readonly int[] CheckDigitWeights = { 1, 3, 7, 9, 1, 3, 7, 9 };

        /// <summary>
        /// Checks a Medicare card number: ten digits, the first from 2 to 6, and the ninth the
        /// remainder after dividing by ten the sum of the first eight multiplied by 1, 3, 7, 9, 1,
        /// 3, 7 and 9.
        /// </summary>
        /// <param name="medicareNumber">The card number.</param>
        /// <returns>True when the number is valid, false when it is not, and null when no number
        /// is given.</returns>
        public static bool? Validate(string medicareNumber)
        {
            if (string.IsNullOrEmpty(medicareNumber))
            {
                return null;
            }

            if (medicareNumber.Length != 10 || !medicareNumber.All(char.IsDigit) || medicareNumber[0] < '2' || medicareNumber[0] > '6')
            {
                return false;
            }

            int sum = CheckDigitWeights.Select((weight, i) => weight * (medicareNumber[i] - '0')).Sum();
            return sum % 10 == medicareNumber[8] - '0';
        }

        /// <summary>
        /// Finds out whether a change of a patient's Medicare card number needs the IHI to be
        /// validated again: it does when the card itself changes (its first nine digits), but not
        /// when only the issue number of the same card changes.
        /// </summary>
        /// <param name="oldMedicareNumber">The card number held before.</param>
        /// <param name="newMedicareNumber">The card number now.</param>
        /// <returns>True when the IHI needs to be validated again.</returns>
        public static bool ChangeNeedsIhiValidation(string oldMedicareNumber, string newMedicareNumber)
        {
            return CardPart(oldMedicareNumber) != CardPart(newMedicareNumber);
        }

        /// <summary>
        /// Gets the part of a card number that names the card: all but the issue number.
        /// </summary>
        private static string CardPart(string medicareNumber)
        {
            if (string.IsNullOrEmpty(medicareNumber))
            {
                return string.Empty;
            }

            return medicareNumber.Length == 10 ? medicareNumber.Substring(0, 9) : medicareNumber;
        }
    }
}
