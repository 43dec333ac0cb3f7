// Stand-in for the Torvirix vendor library (PCEHR): the response of the removeDocument service.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.RemoveDocument
{
    /// <summary>
    /// The answer of the removeDocument service.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/removeDocument/1.0")]
    [XmlRoot(Namespace = "http://www.torvirix.gov.au/schema/pcehr/removeDocument/1.0", IsNullable = false)]
    public class removeDocumentResponse
    {
        /// <summary>
        /// Gets or sets the status of the answer.
        /// </summary>
        public responseStatusType responseStatus { get; set; }
    }
}
