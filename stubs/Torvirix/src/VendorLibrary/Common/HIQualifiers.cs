// Stand-in for the Torvirix vendor library (common): the qualifiers that turn an IHI, HPI-I or
// HPI-O number into its qualified URI form.
namespace Torvirix.VendorLibrary.Common
{
    /// <summary>
    /// Qualifier prefixes of the healthcare identifiers; the number follows the qualifier.
    /// </summary>
    public static class HIQualifiers
    {
        /// <summary>Qualifier of an individual healthcare identifier (IHI).</summary>
        public const string IHIQualifier = "http://ns.electronichealth.net.au/id/hi/ihi/1.0/";

        /// <summary>Qualifier of a healthcare provider identifier for an individual (HPI-I).</summary>
        public const string HPIIQualifier = "http://ns.electronichealth.net.au/id/hi/hpii/1.0/";

        /// <summary>Qualifier of a healthcare provider identifier for an organisation (HPI-O).</summary>
        public const string HPIOQualifier = "http://ns.electronichealth.net.au/id/hi/hpio/1.0/";
    }
}
