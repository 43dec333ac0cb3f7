// Stand-in for the Torvirix vendor library (PCEHR): the response of the getView service.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.GetView
{
    /// <summary>
    /// The answer of the getView service: the status and the view.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/getView/1.0")]
    [XmlRoot(Namespace = "http://www.torvirix.gov.au/schema/pcehr/getView/1.0", IsNullable = false)]
    public class getViewResponse
    {
        /// <summary>
        /// Gets or sets the status of the answer.
        /// </summary>
        public responseStatusType responseStatus { get; set; }

        /// <summary>
        /// Gets or sets the view.
        /// </summary>
        public getViewResponseView view { get; set; }
    }
}
