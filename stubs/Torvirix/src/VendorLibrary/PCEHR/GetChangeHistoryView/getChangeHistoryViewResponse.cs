// Stand-in for the Torvirix vendor library (PCEHR): the response of the getChangeHistoryView
// service.
using System;
using System.Xml.Serialization;
using Torvirix.VendorLibrary.PCEHR.ListDocuments;

namespace Torvirix.VendorLibrary.PCEHR.GetChangeHistoryView
{
    /// <summary>
    /// The answer of the getChangeHistoryView service: the status and the registry entries of every
    /// version of the document, newest first.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/getChangeHistoryView/1.0")]
    [XmlRoot(Namespace = "http://www.torvirix.gov.au/schema/pcehr/getChangeHistoryView/1.0", IsNullable = false)]
    public class getChangeHistoryViewResponse
    {
        /// <summary>
        /// Gets or sets the status of the answer.
        /// </summary>
        public responseStatusType responseStatus { get; set; }

        /// <summary>
        /// Gets or sets the registry entries of the versions.
        /// </summary>
        [XmlElement]
        public ExtrinsicObjectType[] ExtrinsicObject { get; set; }
    }
}
