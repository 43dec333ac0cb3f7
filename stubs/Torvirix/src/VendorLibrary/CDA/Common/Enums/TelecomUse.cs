// Stand-in for the Torvirix vendor library (CDA): the use of an electronic communication address;
// the Code is the HL7 telecom use written on the CDA telecom element.
namespace Torvirix.VendorLibrary.CDA.Common.Enums
{
    /// <summary>
    /// The use of an electronic communication address.
    /// </summary>
    public enum TelecomUse
    {
        /// <summary>Not stated; no use is written.</summary>
        Default,

        /// <summary>Personal (home).</summary>
        [Name(Code = "H", Name = "Personal")]
        Personal,

        /// <summary>Business.</summary>
        [Name(Code = "WP", Name = "Business")]
        Business,

        /// <summary>Mobile.</summary>
        [Name(Code = "MC", Name = "Mobile contact")]
        Mobile
    }
}
