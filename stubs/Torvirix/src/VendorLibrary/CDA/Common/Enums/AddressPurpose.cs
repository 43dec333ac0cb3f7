// Stand-in for the Torvirix vendor library (CDA): the purpose of an address; the Code is the HL7
// address use written on the CDA addr element.
namespace Torvirix.VendorLibrary.CDA.Common.Enums
{
    /// <summary>
    /// The purpose of an address.
    /// </summary>
    public enum AddressPurpose
    {
        /// <summary>Not stated; no use is written.</summary>
        Default,

        /// <summary>Business address.</summary>
        [Name(Code = "WP", Name = "Business")]
        Business,

        /// <summary>Postal address.</summary>
        [Name(Code = "PST", Name = "Mailing or Postal")]
        Mailing,

        /// <summary>Home address.</summary>
        [Name(Code = "H", Name = "Residential (permanent)")]
        Residential,

        /// <summary>Temporary address.</summary>
        [Name(Code = "TMP", Name = "Temporary Accommodation")]
        Temporary
    }
}
