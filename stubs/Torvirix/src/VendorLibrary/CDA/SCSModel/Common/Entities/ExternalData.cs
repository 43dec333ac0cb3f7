// Stand-in for the Torvirix vendor library (CDA model): a file attached to a document (its PDF
// rendering, an image, ...), referenced from the CDA by its file name in the package.
using Torvirix.VendorLibrary.CDA.Generator.Enums;

namespace Torvirix.VendorLibrary.CDA.SCSModel.Common.Entities
{
    /// <summary>
    /// An attached file, written as a CDA encapsulated data reference.
    /// </summary>
    public class ExternalData
    {
        /// <summary>The file name in the package, e.g. "content.pdf".</summary>
        public string Path { get; set; }

        /// <summary>The media type.</summary>
        public MediaType ExternalDataMediaType { get; set; }

        /// <summary>A caption for the file.</summary>
        public string Caption { get; set; }

        /// <summary>The digest of the file content.</summary>
        public byte[] DigestValue { get; set; }

        /// <summary>The algorithm named with the digest.</summary>
        public DigestCheckAlgorithm DigestCheckAlgorithm { get; set; }
    }
}
