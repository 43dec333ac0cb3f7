// Stand-in for the Torvirix vendor library (PCEHR): the detail of the SOAP faults of the PCEHR
// services.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR
{
    /// <summary>
    /// The detail of the SOAP fault a PCEHR service returns when it rejects a request.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/common/1.0")]
    [XmlRoot("standardError", Namespace = "http://www.torvirix.gov.au/schema/pcehr/common/1.0", IsNullable = false)]
    public class StandardErrorType
    {
        /// <summary>
        /// Gets or sets the code of the error.
        /// </summary>
        public StandardErrorCodeType errorCode { get; set; }

        /// <summary>
        /// Gets or sets the description of the error.
        /// </summary>
        public string message { get; set; }
    }
}
