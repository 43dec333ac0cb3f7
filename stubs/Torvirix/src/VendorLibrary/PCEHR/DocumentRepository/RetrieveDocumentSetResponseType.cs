// Stand-in for the Torvirix vendor library (PCEHR): the response of the repository retrieve.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.DocumentRepository
{
    /// <summary>
    /// The answer of the repository to a retrieve: the status and the documents.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "urn:ihe:iti:xds-b:2007")]
    [XmlRoot("RetrieveDocumentSetResponse", Namespace = "urn:ihe:iti:xds-b:2007", IsNullable = false)]
    public class RetrieveDocumentSetResponseType
    {
        /// <summary>
        /// Gets or sets the status and the errors.
        /// </summary>
        [XmlElement("RegistryResponse", Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:rs:3.0")]
        public RegistryResponseType RegistryResponse { get; set; }

        /// <summary>
        /// Gets or sets the documents found.
        /// </summary>
        [XmlElement]
        public RetrieveDocumentSetResponseTypeDocumentResponse[] DocumentResponse { get; set; }
    }
}
