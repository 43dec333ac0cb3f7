// Stand-in for the Torvirix vendor library (PCEHR): the request of the repository upload.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.DocumentRepository
{
    /// <summary>
    /// An upload to the repository: the registry entries of the submission and the documents.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "urn:ihe:iti:xds-b:2007")]
    [XmlRoot("ProvideAndRegisterDocumentSetRequest", Namespace = "urn:ihe:iti:xds-b:2007", IsNullable = false)]
    public class ProvideAndRegisterDocumentSetRequestType
    {
        /// <summary>
        /// Gets or sets the registry entries of the submission.
        /// </summary>
        [XmlElement("SubmitObjectsRequest", Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:lcm:3.0")]
        public SubmitObjectsRequest SubmitObjectsRequest { get; set; }

        /// <summary>
        /// Gets or sets the documents, named by the ids of their entries.
        /// </summary>
        [XmlElement]
        public ProvideAndRegisterDocumentSetRequestTypeDocument[] Document { get; set; }
    }
}
