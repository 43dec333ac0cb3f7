// Stand-in for the Torvirix vendor library (PCEHR): the removal reasons of the removeDocument
// service.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.RemoveDocument
{
    /// <summary>
    /// Why a document is removed from a PCEHR.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/removeDocument/1.0")]
    public enum removeDocumentReasonForRemoval
    {
        /// <summary>
        /// The document was uploaded to the wrong individual's record.
        /// </summary>
        incorrectPatient,

        /// <summary>
        /// The document was entered in error.
        /// </summary>
        enteredInError
    }
}
