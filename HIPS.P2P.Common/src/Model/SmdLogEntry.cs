/*
 * Collects details of one logged error: the client certificate's issuer, serial number, subject
 * and key identifier, the endpoint IP address, the message and time of the error, and the related
 * sealed message and transport response.
 */
using System;

namespace HIPS.P2P.Common.Model
{
    public partial class SmdLogEntry
    {
        public string ClientCertificateIssuerName { get; set; }
        public string ClientCertificateSerialNumber { get; set; }
        public string ClientCertificateSubject { get; set; }
        public string ClientCertificateSubjectKeyIdentifier { get; set; }
        public string EndpointIpAddress { get; set; }
        public string ErrorMessage { get; set; }
        public DateTime ErrorTime { get; set; }
        /// <summary>
        /// This property is of type SealedMessage, not SealedMessageMetadata, so it holds the whole
        /// message.
        /// </summary>
        public SealedMessage SealedMessageMetadata { get; set; }
        public TransportResponse TransportResponseMetadata { get; set; }
    }
}
