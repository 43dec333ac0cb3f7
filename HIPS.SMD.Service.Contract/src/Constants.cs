/*
 * String constants shared across the SMD contracts: status URIs for transport response messages, a
 * URN prefix, X.509 certificate identifiers, and XML namespaces for service endpoints and the
 * HPI-O qualifier.
 */
namespace HIPS.SMD.Service.Contract
{
    public static class Constants
    {
        // Status values in TRS message
        public const string SUCCESS = "http://ns.electronichealth.net.au/smd/codes/Success";
        public const string INFORMATION = "http://ns.electronichealth.net.au/smd/codes/Information";
        public const string WARNING = "http://ns.electronichealth.net.au/smd/codes/Warning";
        public const string ERROR = "http://ns.electronichealth.net.au/smd/codes/Error";
        public const string URNPREFIX = "urn:uuid:";
        /// <summary>
        /// These are the standard X.509 extension OIDs for Subject Alternative Name and, on the
        /// next line, Subject Key Identifier.
        /// </summary>
        public const string SUBJECTALTNAMEOID = "2.5.29.17";
        public const string SUBJECTKEYIDENTIFIEROID = "2.5.29.14";
        /// <summary>
        /// CN is the common-name attribute of an X.509 subject distinguished name.
        /// </summary>
        public const string SUBJECTCNFIELDCODE = "CN";
        public const string TRDSERVICEENDPOINTNAMESPACE = "http://torvirix.hips.smd/smd/TransportResponseDelivery/serviceEndpoint";
        public const string SMDSERVICEENDPOINTNAMESPACE = "http://torvirix.hips.smd/smd/SealedMessageDelivery/serviceEndpoint";
        public const string SMDCERTIFICATENAMESPACE = "http://torvirix.hips.smd/smd/SealedMessageDelivery/certificate";
        public const string HPIOQUALIFIER = "http://ns.electronichealth.net.au/id/hi/hpio/1.0";
    }
}
