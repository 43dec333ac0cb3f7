namespace HIPS.CommonBusinessLogic.Utility
{
    using System.Text.RegularExpressions;

    /// <summary>
    /// Matches text with regular expressions and reads the named groups of a match.
    /// </summary>
    public static class RegExUtility
    {
        /// <summary>
        /// Finds out whether the text matches the pattern. Null text matches nothing.
        /// </summary>
        /// <param name="input">The text.</param>
        /// <param name="pattern">The regular expression.</param>
        /// <returns>True when the text matches.</returns>
        public static bool IsMatch(string input, string pattern)
        {
            return input != null && Regex.IsMatch(input, pattern);
        }

        /// <summary>
        /// Reads the value of a named group of the match of the pattern in the text.
        /// </summary>
        /// <param name="input">The text.</param>
        /// <param name="pattern">The regular expression.</param>
        /// <param name="groupName">The name of the group.</param>
        /// <returns>The value of the group; null when the text does not match or the group took no part in the match.</returns>
        public static string ExtractRegExGroupValue(string input, string pattern, string groupName)
        {
            if (input == null)
            {
                return null;
            }

            Match match = Regex.Match(input, pattern);
            if (!match.Success || !match.Groups[groupName].Success)
            {
                return null;
            }

            return match.Groups[groupName].Value;
        }
    }
}
