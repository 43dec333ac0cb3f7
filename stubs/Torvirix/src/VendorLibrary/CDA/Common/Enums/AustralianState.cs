// Stand-in for the Torvirix vendor library (CDA): the states and territories of Australia; the
// Code is the abbreviation written in a CDA address.
namespace Torvirix.VendorLibrary.CDA.Common.Enums
{
    /// <summary>
    /// An Australian state or territory.
    /// </summary>
    public enum AustralianState
    {
        /// <summary>Not stated; no state is written.</summary>
        Default,

        /// <summary>ACT.</summary>
        [Name(Code = "ACT", Name = "Australian Capital Territory")]
        Australian_Capital_Territory,

        /// <summary>NSW.</summary>
        [Name(Code = "NSW", Name = "New South Wales")]
        New_South_Wales,

        /// <summary>NT.</summary>
        [Name(Code = "NT", Name = "Northern Territory")]
        Northern_Territory,

        /// <summary>QLD.</summary>
        [Name(Code = "QLD", Name = "Queensland")]
        Queensland,

        /// <summary>SA.</summary>
        [Name(Code = "SA", Name = "South Australia")]
        South_Australia,

        /// <summary>TAS.</summary>
        [Name(Code = "TAS", Name = "Tasmania")]
        Tasmania,

        /// <summary>VIC.</summary>
        [Name(Code = "VIC", Name = "Victoria")]
        Victoria,

        /// <summary>WA.</summary>
        [Name(Code = "WA", Name = "Western Australia")]
        Western_Australia
    }
}
