using System;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using HIPS.SMD.Service.Implementation.Data;
using Error = HIPS.SMD.Service.Contract.Types.Error;
using Smd = HIPS.SMD.Service.Contract.Types.Smd;
using Trd = HIPS.SMD.Service.Contract.Types.Trd;

namespace HIPS.SMD.Service.Implementation.Utility
{
    /// <summary>
    /// Utility class. Records errors in the error store, read back through the error message
    /// retrieval service.
    /// </summary>
    public static class ErrorUtility
    {
        /// <summary>
        /// Records an error about a sealed message.
        /// </summary>
        /// <param name="metadata">The metadata of the sealed message, or null when unknown.</param>
        /// <param name="message">The error text.</param>
        public static void CreateErrorMessage(Smd.MessageMetadataType metadata, string message)
        {
            Error.ErrorMessageType errorMessage = CreateErrorMessage(message);
            if (metadata != null)
            {
                errorMessage.sealedMessageMetadata = new Error.SealedMessageMetadataType
                {
                    creationTime = metadata.creationTime,
                    expiryTime = metadata.expiryTime,
                    expiryTimeSpecified = metadata.expiryTimeSpecified,
                    invocationId = metadata.invocationId,
                    receiverIndividual = metadata.receiverIndividual,
                    receiverOrganisation = metadata.receiverOrganisation,
                    senderIndividual = metadata.senderIndividual,
                    senderOrganisation = metadata.senderOrganisation,
                    serviceCategory = metadata.serviceCategory,
                    serviceInterface = metadata.serviceInterface
                };
            }

            FileSystemDao.StoreErrorMessage(errorMessage);
        }

        /// <summary>
        /// Records an error about a transport response.
        /// </summary>
        /// <param name="metadata">The metadata of the transport response, or null when unknown.</param>
        /// <param name="message">The error text.</param>
        public static void CreateErrorMessage(Trd.TransportResponseMetadataType metadata, string message)
        {
            Error.ErrorMessageType errorMessage = CreateErrorMessage(message);
            if (metadata != null)
            {
                errorMessage.transportResponseMetadata = new Error.TransportResponseMetadataType
                {
                    transportResponseTime = metadata.transportResponseTime,
                    responseId = metadata.responseId,
                    sourceOrganisation = metadata.sourceOrganisation,
                    serviceCategory = metadata.serviceCategory,
                    invocationId = metadata.invocationId,
                    receiverOrganisation = metadata.receiverOrganisation,
                    senderOrganisation = metadata.senderOrganisation
                };
            }

            FileSystemDao.StoreErrorMessage(errorMessage);
        }

        /// <summary>
        /// Creates an error message with the time, the text and what is known of the caller.
        /// </summary>
        /// <param name="message">The error text.</param>
        /// <returns>The error message.</returns>
        private static Error.ErrorMessageType CreateErrorMessage(string message)
        {
            Error.ErrorMessageType errorMessage = new Error.ErrorMessageType
            {
                errorTime = DateTime.UtcNow,
                errorMessage = message
            };

            if (OperationContext.Current != null && OperationContext.Current.IncomingMessageProperties.ContainsKey(RemoteEndpointMessageProperty.Name))
            {
                errorMessage.endpointIpAddress = ((RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name]).Address;
            }

            X509Certificate2 clientCertificate = CertificateUtility.GetClientCertificate();
            if (clientCertificate != null)
            {
                errorMessage.clientCertificateDetails = new Error.ClientCertificateType
                {
                    subject = clientCertificate.Subject,
                    issuerName = clientCertificate.Issuer,
                    subjectKeyIdentifier = CertificateUtility.GetSubjectKeyIdentifier(clientCertificate),
                    serialNumber = clientCertificate.SerialNumber
                };
            }

            return errorMessage;
        }
    }
}
