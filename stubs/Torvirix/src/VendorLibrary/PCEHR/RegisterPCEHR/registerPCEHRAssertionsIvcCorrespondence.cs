// Stand-in for the Torvirix vendor library (PCEHR): the registerPCEHRAssertionsIvcCorrespondence
// type of the RegisterPCEHR interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.RegisterPCEHR
{
    /// <summary>
    /// How the identity verification code of the new PCEHR reaches the individual.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://ns.electronichealth.net.au/svc/PCEHR/PCC/Registration/Request/2012/09/21")]
    public class registerPCEHRAssertionsIvcCorrespondence
    {
        /// <summary>
        /// Gets or sets the channel.
        /// </summary>
        public registerPCEHRAssertionsIvcCorrespondenceChannel channel { get; set; }

        /// <summary>
        /// Gets or sets the email address or mobile number the channel uses.
        /// </summary>
        public contactDetailsType contactDetails { get; set; }
    }
}
