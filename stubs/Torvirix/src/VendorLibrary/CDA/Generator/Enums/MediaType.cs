// Stand-in for the Torvirix vendor library (CDA generator): media types of attached files; the Code
// is the MIME type written on the CDA value element.
using Torvirix.VendorLibrary.CDA.Common;

namespace Torvirix.VendorLibrary.CDA.Generator.Enums
{
    /// <summary>
    /// The media type of an attached file.
    /// </summary>
    public enum MediaType
    {
        /// <summary>Not stated.</summary>
        Default,

        /// <summary>PDF document.</summary>
        [Name(Code = "application/pdf", Name = "PDF")]
        Application_Pdf,

        /// <summary>PNG image.</summary>
        [Name(Code = "image/png", Name = "PNG")]
        Image_Png,

        /// <summary>JPEG image.</summary>
        [Name(Code = "image/jpeg", Name = "JPEG")]
        Image_Jpeg,

        /// <summary>Plain text.</summary>
        [Name(Code = "text/plain", Name = "Plain text")]
        Text_Plain,

        /// <summary>Excel workbook.</summary>
        [Name(Code = "application/vnd.ms-excel", Name = "Excel")]
        Application_Xls
    }
}
