// Stand-in for the Torvirix vendor library (PCEHR): the
// registerPCEHRAssertionsIvcCorrespondenceChannel values of the RegisterPCEHR interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.RegisterPCEHR
{
    /// <summary>
    /// The channels by which the identity verification code reaches the individual.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://ns.electronichealth.net.au/svc/PCEHR/PCC/Registration/Request/2012/09/21")]
    public enum registerPCEHRAssertionsIvcCorrespondenceChannel
    {
        /// <summary>
        /// By email.
        /// </summary>
        [XmlEnum("email")]
        EMAIL,

        /// <summary>
        /// Through the registering healthcare provider.
        /// </summary>
        [XmlEnum("healthcareProvider")]
        HEALTHCAREPROVIDER,

        /// <summary>
        /// By a phone call.
        /// </summary>
        [XmlEnum("phoneCall")]
        PHONECALL,

        /// <summary>
        /// Through a public nominated service provider.
        /// </summary>
        [XmlEnum("publicNominatedServiceProvider")]
        PUBLICNOMINATEDSERVICEPROVIDER,

        /// <summary>
        /// By SMS.
        /// </summary>
        [XmlEnum("sms")]
        SMS
    }
}
