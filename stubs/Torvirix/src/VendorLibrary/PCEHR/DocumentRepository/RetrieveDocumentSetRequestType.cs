// Stand-in for the Torvirix vendor library (PCEHR): the request of the repository retrieve.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.DocumentRepository
{
    /// <summary>
    /// A request for documents from the repository.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "urn:ihe:iti:xds-b:2007")]
    [XmlRoot("RetrieveDocumentSetRequest", Namespace = "urn:ihe:iti:xds-b:2007", IsNullable = false)]
    public class RetrieveDocumentSetRequestType
    {
        /// <summary>
        /// Gets or sets the documents asked for.
        /// </summary>
        [XmlElement]
        public RetrieveDocumentSetRequestTypeDocumentRequest[] DocumentRequest { get; set; }
    }
}
