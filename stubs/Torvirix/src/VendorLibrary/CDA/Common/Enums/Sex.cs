// Stand-in for the Torvirix vendor library (CDA): the sex of a person, coded with the Australian
// health care client identifier sex codes (AS 5017).
namespace Torvirix.VendorLibrary.CDA.Common.Enums
{
    /// <summary>
    /// The sex of a person; the Code is the AS 5017 code.
    /// </summary>
    public enum Sex
    {
        /// <summary>Not stated; written as a null flavour.</summary>
        Default,

        /// <summary>Male.</summary>
        [Name(Code = "M", Name = "Male")]
        Male,

        /// <summary>Female.</summary>
        [Name(Code = "F", Name = "Female")]
        Female,

        /// <summary>Intersex or indeterminate.</summary>
        [Name(Code = "I", Name = "Intersex or Indeterminate")]
        IntersexOrIndeterminate,

        /// <summary>Not stated or inadequately described.</summary>
        [Name(Code = "N", Name = "Not Stated/Inadequately Described")]
        NotStatedOrInadequatelyDescribed
    }
}
