// Stand-in for the Torvirix vendor library (PCEHR): the
// ProvideAndRegisterDocumentSetRequestTypeDocument type of the DocumentRepository interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.DocumentRepository
{
    /// <summary>
    /// A document of an upload.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "urn:ihe:iti:xds-b:2007")]
    public class ProvideAndRegisterDocumentSetRequestTypeDocument
    {
        /// <summary>
        /// Gets or sets the id of the document's entry in the submission.
        /// </summary>
        [XmlAttribute]
        public string id { get; set; }

        /// <summary>
        /// Gets or sets the document.
        /// </summary>
        [XmlText]
        public byte[] Value { get; set; }
    }
}
