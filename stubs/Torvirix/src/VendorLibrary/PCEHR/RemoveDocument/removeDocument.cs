// Stand-in for the Torvirix vendor library (PCEHR): the request of the removeDocument service.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.RemoveDocument
{
    /// <summary>
    /// A request to remove a document from a PCEHR.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/removeDocument/1.0")]
    [XmlRoot(Namespace = "http://www.torvirix.gov.au/schema/pcehr/removeDocument/1.0", IsNullable = false)]
    public class removeDocument
    {
        /// <summary>
        /// Gets or sets the unique id of the document, in OID form.
        /// </summary>
        public string documentID { get; set; }

        /// <summary>
        /// Gets or sets why the document is removed.
        /// </summary>
        public removeDocumentReasonForRemoval reasonForRemoval { get; set; }
    }
}
