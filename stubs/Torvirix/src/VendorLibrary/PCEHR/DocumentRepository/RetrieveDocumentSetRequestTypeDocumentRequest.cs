// Stand-in for the Torvirix vendor library (PCEHR): the
// RetrieveDocumentSetRequestTypeDocumentRequest type of the DocumentRepository interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.DocumentRepository
{
    /// <summary>
    /// A document asked for.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "urn:ihe:iti:xds-b:2007")]
    public class RetrieveDocumentSetRequestTypeDocumentRequest
    {
        /// <summary>
        /// Gets or sets the unique id of the repository.
        /// </summary>
        public string RepositoryUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the unique id of the document.
        /// </summary>
        public string DocumentUniqueId { get; set; }
    }
}
