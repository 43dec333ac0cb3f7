// Stand-in for the Torvirix vendor library (CDA): Indigenous status, coded with the national
// Indigenous status codes (METeOR 291036).
namespace Torvirix.VendorLibrary.CDA.Common.Enums
{
    /// <summary>
    /// Whether a person identifies as of Aboriginal or Torres Strait Islander origin.
    /// </summary>
    public enum IndigenousStatus
    {
        /// <summary>Not stated; nothing is written.</summary>
        Default,

        /// <summary>Code 1.</summary>
        [Name(Code = "1", Name = "Aboriginal but not Torres Strait Islander origin")]
        AboriginalButNotTorresStraitIslanderOrigin,

        /// <summary>Code 2.</summary>
        [Name(Code = "2", Name = "Torres Strait Islander but not Aboriginal origin")]
        TorresStraitIslanderButNotAboriginalOrigin,

        /// <summary>Code 3.</summary>
        [Name(Code = "3", Name = "Both Aboriginal and Torres Strait Islander origin")]
        BothAboriginalAndTorresStraitIslanderOrigin,

        /// <summary>Code 4.</summary>
        [Name(Code = "4", Name = "Neither Aboriginal nor Torres Strait Islander origin")]
        NeitherAboriginalNorTorresStraitIslanderOrigin,

        /// <summary>Code 9.</summary>
        [Name(Code = "9", Name = "Not stated/inadequately described")]
        NotStatedOrInadequatelyDescribed
    }
}
