using System;
using System.Globalization;
using System.Text.RegularExpressions;
using HIPS.HL7.Common.Exceptions;

namespace HIPS.HL7.Common
{
    /// <summary>
    /// Reads the HL7 date/time form YYYY[MM[DD[HH[MM[SS[.S[S[S[S]]]]]]]]][+/-ZZZZ], which HL7 v2
    /// timestamps and HL7 v3 (CDA) time values share.
    /// </summary>
    public static class HL7DateTime
    {
        private const string InvalidDateTime = "'{0}' is not a valid HL7 date/time.";

        private static readonly Regex Pattern = new Regex(
            @"^(\d{4})(?:(\d{2})(?:(\d{2})(?:(\d{2})(?:(\d{2})(?:(\d{2})(?:\.(\d{1,4}))?)?)?)?)?)?(?:([+-])(\d{2})(\d{2}))?$",
            RegexOptions.CultureInvariant);

        /// <summary>
        /// Reads a date/time. Parts left out take their lowest value (month and day 1, time
        /// midnight). The time is the one written, in the sender's time zone: an offset is checked
        /// but not applied.
        /// </summary>
        /// <param name="value">The date/time text.</param>
        /// <returns>The date/time, or null when the text is null or empty.</returns>
        /// <exception cref="HL7MessageErrorException">The text is not a valid date/time (for
        /// example 24:48:48 or 30 February).</exception>
        public static DateTime? Parse(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            var text = value.Trim();
            var match = Pattern.Match(text);
            if (!match.Success)
            {
                throw new HL7MessageErrorException(string.Format(InvalidDateTime, value));
            }

            var year = Number(match, 1, 0);
            var month = Number(match, 2, 1);
            var day = Number(match, 3, 1);
            var hour = Number(match, 4, 0);
            var minute = Number(match, 5, 0);
            var second = Number(match, 6, 0);
            if (match.Groups[8].Success && (Number(match, 9, 0) > 14 || Number(match, 10, 0) > 59))
            {
                throw new HL7MessageErrorException(string.Format(InvalidDateTime, value));
            }

            DateTime result;
            try
            {
                result = new DateTime(year, month, day, hour, minute, second);
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new HL7MessageErrorException(string.Format(InvalidDateTime, value));
            }

            if (match.Groups[7].Success)
            {
                var fraction = match.Groups[7].Value.PadRight(7, '0');
                result = result.AddTicks(long.Parse(fraction, CultureInfo.InvariantCulture));
            }

            return result;
        }

        private static int Number(Match match, int group, int absent)
        {
            return match.Groups[group].Success
                ? int.Parse(match.Groups[group].Value, CultureInfo.InvariantCulture)
                : absent;
        }
    }
}
