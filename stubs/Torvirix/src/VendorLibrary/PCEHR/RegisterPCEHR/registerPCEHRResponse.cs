// Stand-in for the Torvirix vendor library (PCEHR): the response of the registerPCEHR service.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.RegisterPCEHR
{
    /// <summary>
    /// The answer of the registerPCEHR service: the status, the individual registered and the
    /// identity verification code that activates the new PCEHR.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://ns.electronichealth.net.au/svc/PCEHR/PCC/Registration/Request/2012/09/21")]
    [XmlRoot(Namespace = "http://ns.electronichealth.net.au/svc/PCEHR/PCC/Registration/Request/2012/09/21", IsNullable = false)]
    public class registerPCEHRResponse
    {
        /// <summary>
        /// Gets or sets the status of the answer.
        /// </summary>
        public responseStatusType responseStatus { get; set; }

        /// <summary>
        /// Gets or sets the individual registered.
        /// </summary>
        public registerPCEHRResponseIndividual individual { get; set; }

        /// <summary>
        /// Gets or sets the identity verification code of the new PCEHR.
        /// </summary>
        public registerPCEHRResponseIvcDetails ivcDetails { get; set; }
    }
}
