// Stand-in for the Torvirix vendor library (PCEHR): the status a PCEHR service returns with an
// answer.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR
{
    /// <summary>
    /// The status a PCEHR service returns with a successful answer.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/common/1.0")]
    public class responseStatusType
    {
        /// <summary>
        /// Gets or sets the response code; PCEHR_SUCCESS when the request succeeded.
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// Gets or sets the description of the response code.
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// Gets or sets further details of the response, if any.
        /// </summary>
        public string details { get; set; }
    }
}
