// Stand-in for the Torvirix vendor library (CDA): why a coded value is absent, as a model states it.
namespace Torvirix.VendorLibrary.CDA.Common.Enums
{
    /// <summary>
    /// The reason a value is missing; the Code is the HL7 null flavor.
    /// </summary>
    public enum NullFlavour
    {
        /// <summary>No information.</summary>
        [Name(Code = "NI", Name = "No information")]
        NI,

        /// <summary>Not applicable.</summary>
        [Name(Code = "NA", Name = "Not applicable")]
        NA,

        /// <summary>Unknown.</summary>
        [Name(Code = "UNK", Name = "Unknown")]
        UNK,

        /// <summary>Asked but unknown.</summary>
        [Name(Code = "ASKU", Name = "Asked but unknown")]
        ASKU,

        /// <summary>Temporarily unavailable.</summary>
        [Name(Code = "NAV", Name = "Temporarily unavailable")]
        NAV,

        /// <summary>Other: the value is outside the coding system; original text may say what it is.</summary>
        [Name(Code = "OTH", Name = "Other")]
        OTH
    }
}
