// Stand-in for the Torvirix vendor library (common): string helpers.
namespace Torvirix.VendorLibrary.Common
{
    /// <summary>
    /// String helpers.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Whether the text is null, empty or only white space.
        /// </summary>
        /// <param name="value">The text.</param>
        /// <returns>True when there is no text other than white space.</returns>
        public static bool IsNullOrEmptyWhitespace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }
    }
}
