// Stand-in for the Torvirix vendor library (CDA): what a person name is used for; the Code is the
// HL7 entity name use written on the CDA name element.
namespace Torvirix.VendorLibrary.CDA.Common.Enums
{
    /// <summary>
    /// The use of a person name.
    /// </summary>
    public enum NameUsage
    {
        /// <summary>Not stated; no use is written.</summary>
        Default,

        /// <summary>The legal name.</summary>
        [Name(Code = "L", Name = "Legal")]
        Legal,

        /// <summary>A name the person is usually known by other than the legal name.</summary>
        [Name(Code = "P", Name = "Usual or known by")]
        UsualOrKnownBy
    }
}
