// Stand-in for the Torvirix vendor library (CDA package): the content of a CDA package (IHE XDM):
// the root CDA document, the files it references, and the approver who signs it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Torvirix.VendorLibrary.CDAPackage
{
    /// <summary>
    /// A CDA package.
    /// </summary>
    public class CDAPackage
    {
        /// <summary>The file name of the root document in the package.</summary>
        internal const string RootDocumentFileName = "CDA_ROOT.XML";

        /// <summary>The file name of the signature in the package.</summary>
        internal const string SignatureFileName = "CDA_SIGN.XML";

        /// <summary>
        /// Creates an empty package to be signed by the approver.
        /// </summary>
        /// <param name="approver">The approver.</param>
        public CDAPackage(Approver approver)
        {
            Approver = approver;
            CDADocumentAttachments = new List<CDAPackageFile>();
        }

        /// <summary>
        /// The approver who signs the package.
        /// </summary>
        public Approver Approver { get; private set; }

        /// <summary>
        /// The root CDA document.
        /// </summary>
        public CDAPackageFile CDADocumentRoot { get; private set; }

        /// <summary>
        /// The files beside the root document that it references.
        /// </summary>
        public List<CDAPackageFile> CDADocumentAttachments { get; private set; }

        /// <summary>
        /// Sets the root CDA document.
        /// </summary>
        /// <param name="content">The CDA XML.</param>
        public void CreateRootDocument(byte[] content)
        {
            if (content == null || content.Length == 0)
            {
                throw new ArgumentException("The root document has no content.", "content");
            }
            CDADocumentRoot = new CDAPackageFile { FileName = RootDocumentFileName, FileContent = content };
        }

        /// <summary>
        /// Adds a file that the root document references.
        /// </summary>
        /// <param name="fileName">The file name, without a folder.</param>
        /// <param name="content">The content.</param>
        public void AddDocumentAttachment(string fileName, byte[] content)
        {
            if (string.IsNullOrWhiteSpace(fileName) || fileName.IndexOfAny(new[] { '/', '\\' }) >= 0)
            {
                throw new ArgumentException(string.Format("'{0}' is not a file name for a package attachment.", fileName), "fileName");
            }
            if (string.Equals(fileName, RootDocumentFileName, StringComparison.OrdinalIgnoreCase)
                || string.Equals(fileName, SignatureFileName, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException(string.Format("'{0}' is reserved for the package itself.", fileName), "fileName");
            }
            if (CDADocumentAttachments.Any(a => string.Equals(a.FileName, fileName, StringComparison.OrdinalIgnoreCase)))
            {
                throw new ArgumentException(string.Format("The package already has an attachment named '{0}'.", fileName), "fileName");
            }
            if (content == null)
            {
                throw new ArgumentNullException("content");
            }
            CDADocumentAttachments.Add(new CDAPackageFile { FileName = fileName, FileContent = content });
        }
    }
}
