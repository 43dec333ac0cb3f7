// Stand-in for the Torvirix vendor library (PCEHR): the request of the getChangeHistoryView
// service.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.GetChangeHistoryView
{
    /// <summary>
    /// A request for the change history of a document on the PCEHR of the IHI in the request
    /// header.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/getChangeHistoryView/1.0")]
    [XmlRoot(Namespace = "http://www.torvirix.gov.au/schema/pcehr/getChangeHistoryView/1.0", IsNullable = false)]
    public class getChangeHistoryView
    {
        /// <summary>
        /// Gets or sets the unique id of any version of the document, in OID form.
        /// </summary>
        public string documentID { get; set; }
    }
}
