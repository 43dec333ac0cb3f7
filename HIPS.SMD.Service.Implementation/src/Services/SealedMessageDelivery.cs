/*
 * Accepts a sealed message delivery over WCF, checks the request and its WS-Addressing message id,
 * then picks one of three routes from the message metadata. When the metadata names a forwarding
 * endpoint and the sender organisation is internal, the receiver is matched against the
 * certificate carried in the metadata and, for an internal client certificate, the message is
 * passed to that endpoint without being stored. When the receiver organisation is internal, the
 * message is written to the file store instead. Any other message gets a deliver fault. The base
 * constructor is given false, so any client may connect; the internal client certificate is only
 * demanded on the forwarding route.
 */
using System;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Xml;
using HIPS.SMD.Service.Contract.Contracts;
using HIPS.SMD.Service.Implementation.Utility;
using DeliverStatus = HIPS.SMD.Service.Contract.Types.Smd.DeliverStatusType;
using DeliverResponse = HIPS.SMD.Service.Contract.Types.Smd.deliverResponse;
using DeliverRequest = HIPS.SMD.Service.Contract.Types.Smd.deliverRequest;
using DeliverResponse1 = HIPS.SMD.Service.Contract.Types.Smd.deliverResponse1;
using ResponseClassType = HIPS.SMD.Service.Contract.Types.Trd.ResponseClassType;
using MessageMetadataType = HIPS.SMD.Service.Contract.Types.Smd.MessageMetadataType;
using SealedMessageType = HIPS.SMD.Service.Contract.Types.Smd.SealedMessageType;
using OtherTransportMetadataEntryType = HIPS.SMD.Service.Contract.Types.Smd.OtherTransportMetadataEntryType;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using HIPS.SMD.Service.Implementation.Client;
using HIPS.SMD.Service.Implementation.Configuration;
using HIPS.SMD.Service.Implementation.Data;
using HIPS.SMD.Service.Implementation.Validation;
using System.Net.Security;

namespace HIPS.SMD.Service.Implementation.Services
{
    /// <summary>
    /// Implementation of the SMD Sealed Message Delivery service interface.
    /// </summary>
    [ServiceBehavior(AddressFilterMode = AddressFilterMode.Any)]
    public class SealedMessageDelivery : SmdServiceBase, ISealedMessageDelivery
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SealedMessageDelivery"/> class.
        /// </summary>
        public SealedMessageDelivery() : base(false)
        {
        }

        /// <summary>
        /// This operation is used to deliver Sealed Messages
        /// </summary>
        /// <param name="request">Complex type that contains a choice element of a deliver (deliverRequest1) request with the detailed information required by the recipient (SMD Service) to process the request.</param>
        /// <returns>
        /// Complex type that contains a choice element of a success response (deliverResponse) or a wrapper response (deliverResponse1) with the detailed information provided by the provider (SMD Service) to indicate the outcome of the request.
        /// </returns>
        public HIPS.SMD.Service.Contract.Types.Smd.deliverResponse1 deliver(HIPS.SMD.Service.Contract.Types.Smd.deliverRequest request)
        {
            //// Reset the messageid to a new guid.
            System.ServiceModel.OperationContext.Current.OutgoingMessageHeaders.MessageId = new UniqueId("urn:uuid:" + Guid.NewGuid().ToString());

            //// Setup the response
            HIPS.SMD.Service.Contract.Types.Smd.deliverResponse response = new HIPS.SMD.Service.Contract.Types.Smd.deliverResponse();
            // Status starts as Success and only the storage route replaces it with the store's
            // result, so a forward that raises no fault also reports Success.
            response.status = HIPS.SMD.Service.Contract.Types.Smd.DeliverStatusType.Success;
            
            // Validation failures are split by type: an ArgumentException, as thrown for badly
            // formed individual identifiers, becomes a standard fault with code Item7, and every
            // other exception becomes a deliver fault of class Error.
            try
            {
                ValidateDeliverRequestArgs(request);
            }
            catch (ArgumentException argumentException)
            {
                // The request may be only partly populated at this point, so metadata is attached
                // to the fault only when request, deliver and message are all non-null; otherwise
                // null is passed.
                MessageMetadataType messageMetadata = null;
                if (request != null && request.deliver != null && request.deliver.message != null)
                {
                    messageMetadata = request.deliver.message.metadata;
                }

                throw (FaultUtility.MakeStandardFault(Contract.Types.StandardErrorCodeType.Item7, argumentException.Message, messageMetadata));
            }
            catch (Exception e)
            {
                MessageMetadataType messageMetadata = null;
                if (request != null && request.deliver != null && request.deliver.message != null)
                {
                    messageMetadata = request.deliver.message.metadata;
                }

                // Failures other than argument errors, such as a missing WS-Addressing header on
                // the incoming message, are reported as deliver faults with class Error.
                throw (FaultUtility.MakeDeliverFault(Contract.Types.Trd.ResponseClassType.Error, e.Message, messageMetadata));
            }

            // Validation has passed, so request, deliver, message and metadata are all non-null
            // from here on.
            SealedMessageType incomingSealedMessage = request.deliver.message;
            // Empty when the metadata has no usable serviceEndpoint entry, which rules out the
            // forwarding route.
            string endpointUrl = this.GetEndpointUrl(incomingSealedMessage);

            //// Check if the forwarding endpoint is populated, if it does then call forwarder, otherwise follow the normal route of storing the message.
            if (!string.IsNullOrEmpty(endpointUrl) && HealthcareIdentifierUtility.IsInternalOrganisationId(incomingSealedMessage.metadata.senderOrganisation))
            {
                // Forwarding route: the endpoint is logged before the certificate check so the
                // target shows in the verbose log even if the check fails.
                LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0002", endpointUrl));
                LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0003"));

                //// Validate the public key in the otherTransportMetadata with the message receiverOrganisation.
                string orgId = CertificateUtility.GetOrganisationIdentifier(this.GetEndpointPublicKey(incomingSealedMessage));
                // The organisation identifier read from the supplied certificate must equal
                // receiverOrganisation exactly, using ordinal, case-sensitive string Equals. An
                // empty or missing identifier, for example when no certificate entry is present,
                // is rejected with code Item11.
                if (string.IsNullOrEmpty(orgId) || !incomingSealedMessage.metadata.receiverOrganisation.Equals(orgId))
                {
                    throw FaultUtility.MakeStandardFault(Contract.Types.StandardErrorCodeType.Item11, MessageUtility.GetMessage("E_0030", orgId, incomingSealedMessage.metadata.receiverOrganisation));
                }

                LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0028"));
                LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0004"));

                // The caller's own client certificate must also be internal. The service accepts
                // any client, so this is the only client check on the forwarding route; failing it
                // gives code Item6.
                if (CertificateUtility.IsInternalClientCertificate())
                {
                    //// Forward the Sealed Message to Agency B. Don't store it.
                    this.ForwardSealedMessage(request, endpointUrl);
                }
                else
                {
                    throw FaultUtility.MakeStandardFault(Contract.Types.StandardErrorCodeType.Item6, MessageUtility.GetMessage("E_0019"));
                }
            }
            else if (HealthcareIdentifierUtility.IsInternalOrganisationId(incomingSealedMessage.metadata.receiverOrganisation))
            {
                //// Store the Sealed Message.
                LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0005", incomingSealedMessage.metadata.receiverOrganisation));

                // Storage route: runs when forwarding does not apply and the receiver organisation
                // is one of the internal identifiers.
                try
                {
                    LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0009", incomingSealedMessage.metadata.invocationId));

                    // The store decides the status. Warning does not fail the call; the caller
                    // still receives a response carrying Warning, and an entry is also written to
                    // the error log.
                    response.status = FileSystemDao.StoreSealedMessage(request.deliver.message);

                    if (response.status == DeliverStatus.Warning)
                    {
                        // Sealed message already exists.
                        // Create an error message for the error log.
                        ErrorUtility.CreateErrorMessage(
                            request.deliver.message.metadata,
                            MessageUtility.GetMessage("E_0036", request.deliver.message.metadata.invocationId));
                    }

                    LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0010", incomingSealedMessage.metadata.invocationId));
                }
                catch (FaultException f)
                {
                    // Faults raised by the store or the error log reach the caller unchanged
                    // rather than being wrapped as E_0047.
                    throw f;
                }
                catch (Exception e)
                {
                    // For any other failure the full exception text goes only to the error log,
                    // keyed by the message metadata; the caller receives the generic E_0047 text
                    // in a deliver fault without metadata.
                    ErrorUtility.CreateErrorMessage(incomingSealedMessage.metadata, e.Message);
                    throw (FaultUtility.MakeDeliverFault(Contract.Types.Trd.ResponseClassType.Error, MessageUtility.GetMessage("E_0047")));
                }
            }
            else
            {
                // Reached when the receiver is not internal and forwarding does not apply, either
                // because there is no endpoint or because the sender is not internal.
                throw FaultUtility.MakeDeliverFault(ResponseClassType.Error, MessageUtility.GetMessage("E_0005", incomingSealedMessage.metadata.receiverOrganisation), incomingSealedMessage.metadata);
            }

            return new DeliverResponse1(response);
        }

        /// <summary>
        /// Sends the request unchanged, apart from the stripped transport metadata, to endpointUrl
        /// and returns the downstream deliverResponse. Every failure is turned into a fault before
        /// returning.
        /// </summary>
        private HIPS.SMD.Service.Contract.Types.Smd.deliverResponse ForwardSealedMessage(HIPS.SMD.Service.Contract.Types.Smd.deliverRequest request, string endpointUrl)
        {
            // Add the callback event to validate the server certificate.
            ServicePointManager.ServerCertificateValidationCallback += ServerCertificateValidator.ValidateServerCertificate;

            // Forward the request to the endpoint and return the response.
            HIPS.SMD.Service.Contract.Types.Smd.deliverResponse response = null;
            // The binding comes from the configured invoker endpoint name, and the address is
            // overridden by the URL taken from the message metadata.
            SealedMessageDeliveryClient forwardingClient = new SealedMessageDeliveryClient(SecureMessagingConfiguration.ServiceInvokerEndpointConfiguration.SmdInvokerEndpointConfigName, endpointUrl);

            //// Remove the otherTransportMetadata (because it confuses the Service SMD reference, and the Service SMD requires it)
            request.deliver.message.metadata.otherTransportMetadata = null;

            // Stays null if the call throws. A null return from the client is also handled after
            // the try block.
            HIPS.SMD.Service.Contract.Types.Smd.deliverResponse1 wrapper = null;

            // FaultException derives from CommunicationException, so its catch must come first or
            // downstream faults would be rewrapped as E_0028. TimeoutException is not a
            // CommunicationException and gets its own message, E_0027.
            try
            {
                LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0007", endpointUrl));

                //// Call the service invoker.
                wrapper = forwardingClient.deliver(request);
            }
            catch (FaultException fe)
            {
                // Each failure path calls Abort rather than Close, because a channel that failed
                // mid-call may not close cleanly.
                forwardingClient.Abort();
                throw fe;
            }
            catch (TimeoutException te)
            {
                forwardingClient.Abort();
                throw FaultUtility.MakeStandardFault(Contract.Types.StandardErrorCodeType.Item1, MessageUtility.GetMessage("E_0027", endpointUrl, te.Message));
            }
            catch (CommunicationException ce)
            {
                forwardingClient.Abort();
                throw FaultUtility.MakeStandardFault(Contract.Types.StandardErrorCodeType.Item1, MessageUtility.GetMessage("E_0028", endpointUrl, ce.Message));
            }
            catch (Exception ex)
            {
                forwardingClient.Abort();
                throw FaultUtility.MakeStandardFault(Contract.Types.StandardErrorCodeType.Item1, MessageUtility.GetMessage("E_0031", endpointUrl, ex.Message));
            }
            finally
            {
                // Clear the server callback.
                ServicePointManager.ServerCertificateValidationCallback -= ServerCertificateValidator.ValidateServerCertificate;
            }
            
            // Reached only after a successful call, so Close is never tried on a channel that
            // threw.
            forwardingClient.Close();
            
            // A call that returns no wrapper is treated as a failed delivery and reported with
            // E_0009.
            if (wrapper != null)
            {
                response = wrapper.deliverResponse;
            }
            else
            {
                throw FaultUtility.MakeDeliverFault(Contract.Types.Trd.ResponseClassType.Error, MessageUtility.GetMessage("E_0009", endpointUrl));
            }

            // The downstream reply must also have carried a message id, recorded on the client's
            // Invocation; without it the forward fails with code Item15 even though a response
            // body arrived.
            if (string.IsNullOrEmpty(forwardingClient.Invocation.ResponseMessageId))
            {
                throw (FaultUtility.MakeStandardFault(Contract.Types.StandardErrorCodeType.Item15, MessageUtility.GetMessage("E_0017", endpointUrl)));
            }

            LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0008", endpointUrl));

            return response;
        }

        /// <summary>
        /// Throws on the first missing or badly formed field. Each check relies on the null checks
        /// before it, so the order must be kept, for example request.deliver before
        /// request.deliver.message.
        /// </summary>
        private void ValidateDeliverRequestArgs(Contract.Types.Smd.deliverRequest request)
        {
            //// messageId is is in the standard WS-Addressing 1.0 Trasnsport header (wsa:MessageId)
            ArgumentValidationUtility.CheckNotNull(System.ServiceModel.OperationContext.Current.IncomingMessageHeaders.MessageId, "MessageId");
            // The header object was checked above; this checks its string form, taken from the
            // incoming wsa:MessageId.
            ArgumentValidationUtility.CheckMessageIdNotNull(System.ServiceModel.OperationContext.Current.IncomingMessageHeaders.MessageId.ToString());

            //// Validate the xml
            ArgumentValidationUtility.CheckNotNull(request, "request");
            ArgumentValidationUtility.CheckNotNull(request.deliver, "request.deliver");
            SealedMessageType incomingSealedMessage = request.deliver.message;
            ArgumentValidationUtility.CheckNotNull(incomingSealedMessage, "request.deliver.message");
            // The payload is checked before metadata, so a message missing both reports the
            // payload first.
            ArgumentValidationUtility.CheckNotNull(incomingSealedMessage.encryptedPayload, "message.encryptedPayload");
            MessageMetadataType presentedMetadata = incomingSealedMessage.metadata;
            ArgumentValidationUtility.CheckNotNull(presentedMetadata, "request.deliver.message.metadata");

            // creationTime is only checked for null; the other metadata strings must also be
            // non-empty.
            ArgumentValidationUtility.CheckNotNullOrEmpty(presentedMetadata.invocationId, "metadata.invocationId");
            ArgumentValidationUtility.CheckNotNull(presentedMetadata.creationTime, "metadata.creationTime");
            ArgumentValidationUtility.CheckNotNullOrEmpty(presentedMetadata.serviceCategory, "metadata.serviceCategory");
            ArgumentValidationUtility.CheckNotNullOrEmpty(presentedMetadata.serviceInterface, "metadata.serviceInterface");
            ArgumentValidationUtility.CheckNotNullOrEmpty(presentedMetadata.routeRecord, "metadata.routeRecord");

            // Both levels under encryptedPayload must be present; their contents are not inspected
            // here.
            ArgumentValidationUtility.CheckNotNull(incomingSealedMessage.encryptedPayload.encryptedPayloadData, "encryptedPayload.encryptedPayloadData");
            ArgumentValidationUtility.CheckNotNull(incomingSealedMessage.encryptedPayload.encryptedPayloadData.EncryptedData, "encryptedPayload.encryptedPayloadData.EncryptedData");

            string organisationId = null;
            //// Validate the organisation id.
            organisationId = request.deliver.message.metadata.receiverOrganisation;
            // Receiver and sender organisations are both mandatory, and each is checked with the
            // identifier-specific helper rather than the plain string check.
            ArgumentValidationUtility.CheckIdNotNullOrEmpty(organisationId, "metadata.receiverOrganisation");

            //// Validate the organisation id.
            organisationId = request.deliver.message.metadata.senderOrganisation;
            ArgumentValidationUtility.CheckIdNotNullOrEmpty(organisationId, "metadata.senderOrganisation");

            string receiverIndividual = request.deliver.message.metadata.receiverIndividual;
            // Individual identifiers are optional. A null or empty value passes, but a present
            // value must satisfy IsValidFormat, or an ArgumentException is thrown that deliver
            // maps to code Item7.
            if (!string.IsNullOrEmpty(receiverIndividual) && !HealthcareIdentifierUtility.IsValidFormat(receiverIndividual))
            {
                throw new ArgumentException(MessageUtility.GetMessage("E_0003", receiverIndividual));
            }

            string senderIndividual = request.deliver.message.metadata.senderIndividual;
            if (!string.IsNullOrEmpty(senderIndividual) && !HealthcareIdentifierUtility.IsValidFormat(senderIndividual))
            {
                throw new ArgumentException(MessageUtility.GetMessage("E_0003", senderIndividual));
            }
        }

        /// <summary>
        /// Looks the receiver up by key in the configured internal organisation identifiers; a null
        /// entry means it is not configured and yields a deliver fault with E_0005 and no metadata.
        /// </summary>
        private void ValidateReceiverOrganisation(SealedMessageType sealedMessage)
        {
            string receiverOrganisation = sealedMessage.metadata.receiverOrganisation;
            //// Check the receiver organisation against our list of known organisations for which we can store
            //// Sealed Messages.
            if (SecureMessagingConfiguration.HealthcareIdentifierConfiguration.InternalOrganisationIdentifiers[receiverOrganisation] == null)
            {
                string errorMessage = MessageUtility.GetMessage("E_0005", receiverOrganisation);
                throw (FaultUtility.MakeDeliverFault(Contract.Types.Trd.ResponseClassType.Error, errorMessage));
            }
        }

        /// <summary>
        /// Reads the forwarding URL from otherTransportMetadata. SingleOrDefault matches the
        /// serviceEndpoint type case-insensitively and throws InvalidOperationException if two
        /// entries match, so a duplicate entry fails deliver instead of picking one.
        /// </summary>
        private string GetEndpointUrl(SealedMessageType sealedMessage)
        {
            string endpointUrl = string.Empty;
            OtherTransportMetadataEntryType matchingMetadataEntry = null;

            //// Get the other transport metadata values
            if (sealedMessage.metadata.otherTransportMetadata != null)
            {
                matchingMetadataEntry = sealedMessage.metadata.otherTransportMetadata.SingleOrDefault(a => a.metadataType.Equals("http://torvirix.hips.smd/smd/SealedMessageDelivery/serviceEndpoint", StringComparison.OrdinalIgnoreCase));
            }

            if (matchingMetadataEntry != null && matchingMetadataEntry.metadataType != null && matchingMetadataEntry.metadataType.Equals("http://torvirix.hips.smd/smd/SealedMessageDelivery/serviceEndpoint", StringComparison.OrdinalIgnoreCase))
            {
                // The value can arrive as deserialised XML nodes or raw bytes. With nodes there
                // must be exactly one, and its Value becomes the URL, for example a single text
                // node holding the address; zero or several nodes leave the URL empty. Bytes are
                // decoded as UTF-8.
                if (matchingMetadataEntry.metadataValue is XmlNode[])
                {
                    XmlNode[] nodes = matchingMetadataEntry.metadataValue as XmlNode[];
                    if (nodes != null && nodes.Length == 1) //// There must only be one value
                    {
                        endpointUrl = nodes[0].Value;
                    }
                }
                else if (matchingMetadataEntry.metadataValue is byte[])
                {
                    endpointUrl = System.Text.Encoding.UTF8.GetString((byte[])matchingMetadataEntry.metadataValue);
                }
            }

            return endpointUrl;
        }

        /// <summary>
        /// Gets the endpoint public key from the xml.
        /// </summary>
        /// <param name="sealedMessage">The received message</param>
        /// <returns>The <see cref="X509Certificate2"/></returns>
        /// <exception cref="FaultException">When cannot parse certificate</exception>
        private X509Certificate2 GetEndpointPublicKey(SealedMessageType sealedMessage)
        {
            // Collects the certificate text from the metadata entry of the certificate type and
            // parses it. Returns null when there is no such entry or its text is empty.
            X509Certificate2 retVal = null;
            StringBuilder certificate = new StringBuilder();
            OtherTransportMetadataEntryType matchingMetadataEntry = null;

            //// Get the other transport metadata values
            if (sealedMessage.metadata.otherTransportMetadata != null)
            {
                matchingMetadataEntry = sealedMessage.metadata.otherTransportMetadata.SingleOrDefault(a => a.metadataType.Equals("http://torvirix.hips.smd/smd/SealedMessageDelivery/certificate", StringComparison.OrdinalIgnoreCase));
            }

            if (matchingMetadataEntry != null && matchingMetadataEntry.metadataType != null && matchingMetadataEntry.metadataType.Equals("http://torvirix.hips.smd/smd/SealedMessageDelivery/certificate", StringComparison.OrdinalIgnoreCase))
            {
                if (matchingMetadataEntry.metadataValue is XmlNode[])
                {
                    XmlNode[] nodes = matchingMetadataEntry.metadataValue as XmlNode[];
                    // Unlike the endpoint lookup, any number of nodes is allowed; their OuterXml
                    // is joined in order to form one string.
                    foreach (XmlNode node in nodes)
                    {
                        certificate.Append(node.OuterXml);
                    }
                }
                else if (matchingMetadataEntry.metadataValue is byte[])
                {
                    // Byte values are decoded as UTF-8 so both forms end up as the same text
                    // before parsing.
                    certificate.Append(System.Text.Encoding.UTF8.GetString((byte[])matchingMetadataEntry.metadataValue));
                }
            }

            // An empty builder skips parsing and leaves the result null, which the caller then
            // handles when reading the organisation identifier.
            if (!string.IsNullOrEmpty(certificate.ToString()))
            {
                try
                {
                    // The text is encoded back to UTF-8 bytes for the X509Certificate2
                    // constructor. Any parse error becomes a standard fault with code Item7 that
                    // includes the parser's message in E_0029.
                    retVal = new X509Certificate2(new UTF8Encoding().GetBytes(certificate.ToString()));
                }
                catch (Exception e)
                {
                    throw FaultUtility.MakeStandardFault(Contract.Types.StandardErrorCodeType.Item7, MessageUtility.GetMessage("E_0029", e.Message));
                }
            }

            return retVal;
        }
    }
}
