// Stand-in for the HICommon library: the URN prefixes that mark an exchange-format identifier
// as an NHSD organisation or individual identifier (the same prefixes HIPS.P2P.Service.Implementation's identifier profile
// tests for by value).
namespace HICommon
{
    /// <summary>
    /// Identifier URN prefixes.
    /// </summary>
    public static class TeleManagement
    {
        /// <summary>
        /// Prefix of an organisation identifier URN.
        /// </summary>
        public const string URN_PREFIX_AUSKEY_ORGANIZATION = "urn:x-nhsd.au:org:";

        /// <summary>
        /// Prefix of an individual identifier URN.
        /// </summary>
        public const string URN_PREFIX_AUSKEY_INDIVIDUAL = "urn:x-nhsd.au:pers:";
    }
}
