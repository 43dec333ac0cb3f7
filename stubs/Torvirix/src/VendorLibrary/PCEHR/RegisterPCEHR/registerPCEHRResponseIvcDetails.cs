// Stand-in for the Torvirix vendor library (PCEHR): the registerPCEHRResponseIvcDetails type of the
// RegisterPCEHR interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.RegisterPCEHR
{
    /// <summary>
    /// The identity verification code that activates a new PCEHR.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://ns.electronichealth.net.au/svc/PCEHR/PCC/Registration/Request/2012/09/21")]
    public class registerPCEHRResponseIvcDetails
    {
        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        public string ivcCode { get; set; }

        /// <summary>
        /// Gets or sets when the code expires.
        /// </summary>
        public DateTime expiryDate { get; set; }
    }
}
