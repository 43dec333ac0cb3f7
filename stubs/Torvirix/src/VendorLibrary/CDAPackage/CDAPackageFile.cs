// Stand-in for the Torvirix vendor library (CDA package): one file of a CDA package.
namespace Torvirix.VendorLibrary.CDAPackage
{
    /// <summary>
    /// A file of a CDA package: the root document or an attachment.
    /// </summary>
    public class CDAPackageFile
    {
        /// <summary>The file name within the package folder.</summary>
        public string FileName { get; set; }

        /// <summary>The file content.</summary>
        public byte[] FileContent { get; set; }
    }
}
