// Stand-in for the Torvirix vendor library (HI service): the codes of the service messages the
// HI-service stand-in returns.
namespace Torvirix.VendorLibrary.HI
{
    /// <summary>
    /// Service message codes of the HI-service stand-in.
    /// </summary>
    internal static class HiServiceMessageCode
    {
        /// <summary>No record matches the search (the code HIPS reads as "no results").</summary>
        internal const string NoMatch = "WSE0035";

        /// <summary>The HPI-I found has been resolved to another and is withdrawn from view.</summary>
        internal const string Resolved = "WSE0134";

        /// <summary>The criteria are incomplete, contradictory or hold an invalid number.</summary>
        internal const string InvalidCriteria = "TORVIRIX-STANDIN-01";

        /// <summary>More than one record matches the search.</summary>
        internal const string MoreThanOneMatch = "TORVIRIX-STANDIN-02";
    }
}
