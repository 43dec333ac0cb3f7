// Stand-in for the Torvirix vendor library (CDA): the medium of an electronic communication
// address; the Code is the URL scheme written before the address in a CDA telecom element.
namespace Torvirix.VendorLibrary.CDA.Common.Enums
{
    /// <summary>
    /// The medium of an electronic communication address.
    /// </summary>
    public enum TelecomMedium
    {
        /// <summary>Telephone.</summary>
        [Name(Code = "tel:", Name = "Telephone")]
        Telephone,

        /// <summary>Facsimile.</summary>
        [Name(Code = "fax:", Name = "Fax")]
        Fax,

        /// <summary>Email.</summary>
        [Name(Code = "mailto:", Name = "Email")]
        Email,

        /// <summary>A web address, written as it is.</summary>
        [Name(Code = "", Name = "URL")]
        Url
    }
}
