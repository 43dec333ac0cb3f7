/*
 * Implements a WCF delivery endpoint that accepts a batch of transport responses, validates them,
 * and then either forwards one response to another endpoint or stores every response locally.
 * deliver stamps a fresh reply message id and runs ValidateParameters, turning argument errors and
 * other failures into standard faults. It then reads an optional forwarding URL through
 * GetEndpointUrl. Forwarding goes through ForwardTransportResponse, which opens a client, adds and
 * removes a process-wide certificate callback, and after a failure may move the sealed message to
 * an error folder once the retry period has passed. The storage path first requires every sender
 * organisation to be internal through ValidateSenderOrganisation and then stores each entry in
 * order.
 */
namespace HIPS.SMD.Service.Implementation.Services
{
    using System;
    using System.Linq;
    using System.Net;
    using System.ServiceModel;
    using System.Text;
    using System.Xml;
    using HIPS.SMD.Service.Contract.Contracts;
    using HIPS.SMD.Service.Contract.Types;
    using OtherTransportMetadataEntryType = HIPS.SMD.Service.Contract.Types.Smd.OtherTransportMetadataEntryType;
    using HIPS.SMD.Service.Contract.Types.Trd;
    using HIPS.SMD.Service.Implementation.Client;
    using HIPS.SMD.Service.Implementation.Configuration;
    using HIPS.SMD.Service.Implementation.Data;
    using HIPS.SMD.Service.Implementation.Utility;
    using HIPS.SMD.Service.Implementation.Validation;

    /// <summary>
    /// <para>
    /// WORKFLOWS
    /// * At a target CDS to deliver the target CDS's response back on the reply path back to the preceeding CDS which is, or will by 
    /// forwarding it onto, the sending CDS which invoked the TRD service Service - the well known TRD service Service which is trying 
    /// to the delivery initiator - either a HP or a peer CDS.
    /// * At a peer CDS to relay a BRS slot responses with a reply path back towards the preceeding CDS usually one step away.
    /// </para>
    /// <para>
    /// PARAMETERS
    /// * {array of transportResponse}
    /// ** {transportResponse}
    /// *** {deliveryResponse}
    /// *** {metadata}
    ///     At least one Service Instance Endpoint should be supplied for getting responses to target service
    ///     At least one Service Instance Endpoint SOAP Endpoint has a TRD service binding
    ///     At least one Service Instance Endpoint Contact at which to direct response messages that result from executing the service has a trd:TransportResponseDelivery contact type
    ///     At least one {sourceOrganisation} in an Invocation element to identify the source of the service invocation
    ///     At least one {senderOrganisation} in WS-Addressing Common MessageProperties to identify the sender (and to retry with a different endpoint, if the hint is not correct)
    ///     At least one {populatedOutput}
    /// * You can optionally supply the parameters in a {transportResponse} not intended for the current CDS in order to fill in the {transportResponse} elements in 
    ///   a generic way such that the {transportResponse} transport will dispatch correctly
    /// ** If the target CDS is not known then the message must be rejected as {transportResponse} messsages must be delivered on the intended target CDS(s)
    /// </para>
    /// <para>
    /// MESSAGE FLOW
    /// * via TWA
    /// ** HP1 -> CDS1 -> [service component] -> [client component] -> CDS2 -> [service component] - execute workflow (pre-crossed workflow)
    /// ** CDS2 -> [service component] -> [client component] -> CDS1 -> [service component] - notification fill-in 
    /// ** CDS1 -> [service component] -> [client component] -> HP1 - notify initiator
    /// * via Notification
    /// ** BRS1 -> CDS2 -> [service component] -> [client component] -> CDS1 -> [service component] - execute workflow (post-crossed response)
    /// ** CDS1 deal with response
    /// </para>
    /// </summary>
    [ServiceBehavior(AddressFilterMode = AddressFilterMode.Any)]
    public class TransportResponseDelivery : SmdServiceBase, ITransportResponseDelivery
    {
        /// <summary>
        /// Initializes a new instance of the TransportResponseDelivery class
        /// </summary>
        public TransportResponseDelivery()
            : base(false)
        {
        }

        /// <summary>
        /// Receives a response from the back-end.
        /// </summary>
        /// <param name="request">Request for delivery of the service responses.</param>
        /// <returns>Response to the delivery request.</returns>
        public deliverResponse1 deliver(deliverRequest request)
        {
            // Set the reply message ID
            OperationContext.Current.OutgoingMessageHeaders.MessageId = new UniqueId("urn:uuid:" + Guid.NewGuid().ToString());

            // Calling the respective service instances to return back the response
            deliverResponse response = new deliverResponse { status = DeliverStatusType.Success };
            // Stays empty unless a single-entry batch carries a forwarding endpoint entry.
            string endpointUrl;

            // Validation runs before anything is read from request, so the later unguarded
            // accesses to request.deliver[0] rely on it having passed.
            try
            {
                // validate parameters
                ValidateParameters(request);
            }
            catch (FaultException faultException)
            {
                // FaultException is caught first so a fault raised during validation passes
                // through unchanged. Without this clause, the general Exception clause below would
                // wrap it.
                throw faultException;
            }
            catch (ArgumentException argumentException)
            {
                // Validation may have stopped part way, so every level is null-checked before the
                // first entry's metadata is attached to the fault. Later entries are never used
                // here.
                TransportResponseMetadataType metadata = null;
                if (request != null && request.deliver != null && request.deliver.Length > 0 && request.deliver[0] != null && request.deliver[0].metadata != null)
                {
                    metadata = request.deliver[0].metadata;
                }

                // An ArgumentException from the validation checks is reported with error code
                // Item7, carrying the exception's own message.
                throw FaultUtility.MakeStandardFault(StandardErrorCodeType.Item7, argumentException.Message, metadata);
            }
            catch (Exception exception)
            {
                TransportResponseMetadataType metadata = null;
                if (request != null && request.deliver != null && request.deliver.Length > 0 && request.deliver[0] != null && request.deliver[0].metadata != null)
                {
                    metadata = request.deliver[0].metadata;
                }

                // Any other validation failure is reported with error code Item1.
                throw FaultUtility.MakeStandardFault(StandardErrorCodeType.Item1, exception.Message, metadata);
            }

            // check if forwarding is required
            endpointUrl = string.Empty;
            // Forwarding is only considered for a batch of exactly one entry. With two or more
            // entries the URL stays empty and every entry takes the storage path.
            if (request.deliver.Length == 1)
            {
                // GetEndpointUrl is called outside any try block, so an exception it throws leaves
                // deliver without being converted to a fault here.
                endpointUrl = this.GetEndpointUrl(request.deliver[0]);
            }

            // Both conditions must hold to forward: a non-empty URL and an internal source
            // organisation. A URL with an external source falls through to local storage.
            if (!string.IsNullOrEmpty(endpointUrl) && HealthcareIdentifierUtility.IsInternalOrganisationId(request.deliver[0].metadata.sourceOrganisation))
            {
                LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0011", endpointUrl));

                // if forwarding for other endpoint is required, NO adapter usage is required
                this.ForwardTransportResponse(request.deliver[0], endpointUrl);
            }
            else
            {
                LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0015"));
                // Every sender is checked before anything is stored. One non-internal sender
                // therefore rejects the whole batch and stores nothing.
                this.ValidateSenderOrganisation(request.deliver);

                LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0016"));
                TransportResponseType currentDeliver = null;
                // i is declared outside the try block so the catch can use it to find the entry
                // that failed. Entries before index i have already been stored and are not undone.
                int i = 0;

                try
                {
                    // store the responses
                    for (i = 0; i < request.deliver.Length; i++)
                    {
                        // Entries are stored in array order, one at a time.
                        currentDeliver = request.deliver[i];
                        LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0017", currentDeliver.metadata.responseId));
                        
                        // store the transport response
                        FileSystemDao.StoreTransportResponse(currentDeliver);

                        LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0018", currentDeliver.metadata.responseId));
                    }
                }
                catch (FaultException faultException)
                {
                    // Faults raised while storing are rethrown as they are and are not recorded by
                    // ErrorUtility.
                    throw faultException;
                }
                catch (Exception exception)
                {
                    // log error message
                    ErrorUtility.CreateErrorMessage(request.deliver[i].metadata, exception.Message);

                    // The exception text goes only to ErrorUtility, together with the failing
                    // entry's metadata. The caller receives the generic E_0047 message.
                    throw FaultUtility.MakeStandardFault(StandardErrorCodeType.Item1, MessageUtility.GetMessage("E_0047"));
                }
            }

            // This point is only reached when forwarding or storage succeeded, so the status is
            // always Success.
            return new deliverResponse1(response);
        }

        /// <summary>
        /// Forwards the {transportResponse} to the given endpoint url. 
        /// If forwarding fails after the retry forwarding period has passed, the sealed message 
        /// is moved to the error folder. After a successful final response the sealed message 
        /// is archived.
        /// </summary>
        /// <param name="transportResponse">transport response to forward</param>
        /// <param name="endpointUrl">endpoint url to forward to</param>
        /// <returns>the delivery response</returns>
        private deliverResponse ForwardTransportResponse(TransportResponseType transportResponse, string endpointUrl)
        {
            // attach server certificate validator
            ServicePointManager.ServerCertificateValidationCallback += ServerCertificateValidator.ValidateServerCertificate;

            // create transport response delivery service
            bool exceptionOccurred = true;
            // TrdInvokerEndpointConfigName selects the client binding configuration, and
            // endpointUrl overrides the address.
            var client = new TransportResponseDeliveryClient(SecureMessagingConfiguration.ServiceInvokerEndpointConfiguration.TrdInvokerEndpointConfigName, endpointUrl);
            // Clears the caller's metadata object before sending, so the forwarding entry read by
            // GetEndpointUrl is not passed on to the next hop. The change is visible to the caller
            // afterwards.
            transportResponse.metadata.otherTransportMetadata = null;
            deliverResponse deliverResponse = null;

            try
            {
                // deliver the transport response
                LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0012", endpointUrl));
                // The single response is wrapped in a one-element array because the remote
                // operation takes a batch.
                deliverResponse = client.deliver(new TransportResponseType[] { transportResponse });
                // This is set only after a successful call, so the finally block can tell success
                // from failure.
                exceptionOccurred = false;
            }
            catch (FaultException faultException)
            {
                // Every catch clause aborts the client rather than closing it and then throws.
                // FaultException is listed before CommunicationException because it derives from
                // it.
                client.Abort();
                throw faultException;
            }
            catch (TimeoutException timeoutException)
            {
                client.Abort();
                // The original exception is turned into a fault whose message includes the
                // endpoint URL.
                throw FaultUtility.MakeStandardFault(StandardErrorCodeType.Item1, MessageUtility.GetMessage("E_0027", endpointUrl, timeoutException.Message));
            }
            catch (CommunicationException communicationException)
            {
                client.Abort();
                throw FaultUtility.MakeStandardFault(StandardErrorCodeType.Item1, MessageUtility.GetMessage("E_0028", endpointUrl, communicationException.Message));
            }
            catch (Exception exception)
            {
                client.Abort();
                throw FaultUtility.MakeStandardFault(StandardErrorCodeType.Item1, MessageUtility.GetMessage("E_0032", endpointUrl, exception.Message));
            }
            finally
            {
                // remove the server certificate validator
                ServicePointManager.ServerCertificateValidationCallback -= ServerCertificateValidator.ValidateServerCertificate;

                // if an error occured
                if (exceptionOccurred &&
                    !string.IsNullOrEmpty(SecureMessagingConfiguration.SealedMessageConfiguration.ErrorFolder) &&
                    SecureMessagingConfiguration.TransportResponseConfiguration.ResponseRetryForwardingPeriod > 0)
                {
                    // The expiry is transportResponseTime plus ResponseRetryForwardingPeriod
                    // seconds, compared with DateTime.UtcNow. For example, a response time of
                    // 10:00:00 and a period of 3600 give 11:00:00, so a failure at 11:00:01 moves
                    // the message. A failure at 10:30:00 leaves it where it is.
                    DateTime expiryDateTime = transportResponse.metadata.transportResponseTime;
                    expiryDateTime = expiryDateTime.AddSeconds((double)SecureMessagingConfiguration.TransportResponseConfiguration.ResponseRetryForwardingPeriod);

                    // if the response has expired then move the sealed message to the error folder
                    if (DateTime.UtcNow > expiryDateTime)
                    {
                        // This step runs only after a failure, and only when an error folder is
                        // configured and the period is positive. An error inside it replaces the
                        // exception that is already propagating.
                        FileSystemDao.MoveSealedMessageToErrorFolder(transportResponse.metadata.invocationId);
                    }
                }
            }

            // All catch clauses throw, so Close is reached only after a successful call.
            client.Close();

            // verify delivery response
            if (deliverResponse == null)
            {
                // A call that returns no response object is treated as an error, even though no
                // exception was thrown.
                throw FaultUtility.MakeDeliverFault(ResponseClassType.Error, MessageUtility.GetMessage("E_0018", endpointUrl));
            }

            // verify that invocation was successfull
            if (string.IsNullOrEmpty(client.Invocation.ResponseMessageId))
            {
                // The invocation must have recorded a response message id. An empty id is reported
                // with error code Item15.
                throw FaultUtility.MakeStandardFault(StandardErrorCodeType.Item15, MessageUtility.GetMessage("E_0017", endpointUrl));
            }

            LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0014", endpointUrl));

            // if final, archive the sealed message
            if (transportResponse.final)
            {
                // Only a final response archives the sealed message, so earlier non-final
                // responses for the same invocationId leave it in place.
                FileSystemDao.ArchiveSealedMessage(transportResponse.metadata.invocationId);
            }

            return deliverResponse;
        }

        /// <summary>
        /// Gets the optional url, which was used for forwarding transport responses. 
        /// The url is provided by an otherTransportMetadata entry in the transport response.
        /// </summary>
        /// <param name="transportResponse">transport response to get the url for</param>
        /// <returns>url for which to forward the transport response; or empty string</returns>
        private string GetEndpointUrl(TransportResponseType transportResponse)
        {
            // The empty string is the "no forwarding" result that deliver tests for.
            string endpointUrl = string.Empty;

            // look up the endpoint url using otherTransportMetadata 
            OtherTransportMetadataEntryType otherMetadata = null;

            if (transportResponse.metadata.otherTransportMetadata != null)
            {
                // The match is ordinal and ignores case. SingleOrDefault throws
                // InvalidOperationException if two or more entries match.
                otherMetadata = transportResponse.metadata.otherTransportMetadata.SingleOrDefault(om => om.metadataType.Equals("http://torvirix.hips.smd/smd/TransportResponseDelivery/serviceEndpoint", StringComparison.OrdinalIgnoreCase));
            }

            // A missing entry leaves the URL empty.
            if (otherMetadata != null && otherMetadata.metadataType != null)
            {
                // Untyped metadata content deserialises as an XmlNode array. Only an array of
                // exactly one node is used, and that node's Value supplies the URL.
                if (otherMetadata.metadataValue is XmlNode[])
                {
                    XmlNode[] metadataNodes = otherMetadata.metadataValue as XmlNode[];

                    if (metadataNodes != null && metadataNodes.Length == 1)
                    {
                        endpointUrl = metadataNodes[0].Value;
                    }
                }
                else if (otherMetadata.metadataValue is byte[])
                {
                    // A byte array is decoded as UTF-8 text. Any other value type leaves the URL
                    // empty.
                    endpointUrl = Encoding.UTF8.GetString((byte[])otherMetadata.metadataValue);
                }
            }

            return endpointUrl;
        }

        /// <summary>
        /// Validates if the parameters given for the request are valid i.e. not null
        /// </summary>
        /// <param name="request">Request object</param>
        private void ValidateParameters(deliverRequest request)
        {
            // The incoming message id header is checked first, then the request body. The first
            // failing check stops validation, and deliver decides which fault results.
            ArgumentValidationUtility.CheckNotNull(OperationContext.Current.IncomingMessageHeaders.MessageId, "MessageId");
            ArgumentValidationUtility.CheckMessageIdNotNull(OperationContext.Current.IncomingMessageHeaders.MessageId.ToString());
            ArgumentValidationUtility.CheckNotNull(request, "request");
            ArgumentValidationUtility.CheckNotNullOrEmpty(request.deliver, "request.deliver");

            // Every entry in the batch must pass all the checks, not only the first one.
            foreach (TransportResponseType transportResponse in request.deliver)
            {
                ArgumentValidationUtility.CheckNotNull(transportResponse, "transportResponse");
                ArgumentValidationUtility.CheckNotNull(transportResponse.deliveryResponse, "deliveryResponse");
                ArgumentValidationUtility.CheckNotNull(transportResponse.deliveryResponse.responseClass, "responseClass");
                ArgumentValidationUtility.CheckNotNullOrEmpty(transportResponse.deliveryResponse.responseCode, "responseCode");

                // validate metadata
                TransportResponseMetadataType metadata = transportResponse.metadata;
                // The metadata null check comes after metadata is read into a local, but before
                // any of its members are used.
                ArgumentValidationUtility.CheckNotNull(transportResponse.metadata, "metadata");
                ArgumentValidationUtility.CheckNotNullOrEmpty(metadata.responseId, "responseId");
                ArgumentValidationUtility.CheckNotNullOrEmpty(metadata.invocationId, "invocationId");
                // The three organisation identifiers use the Id-specific check, while plain
                // strings use CheckNotNullOrEmpty.
                ArgumentValidationUtility.CheckIdNotNullOrEmpty(metadata.sourceOrganisation, "sourceOrganisation");
                ArgumentValidationUtility.CheckIdNotNullOrEmpty(metadata.receiverOrganisation, "receiverOrganisation");
                ArgumentValidationUtility.CheckIdNotNullOrEmpty(metadata.senderOrganisation, "senderOrganisation");
                ArgumentValidationUtility.CheckNotNull(metadata.transportResponseTime, "transportResponseTime");
            }
        }

        /// <summary>
        /// Validates if the sender was an internal organisation
        /// </summary>
        /// <param name="transportResponses">Transport response which was received from the back end.</param>
        private void ValidateSenderOrganisation(TransportResponseType[] transportResponses)
        {
            // Checking if the organisations exist and if they were internal
            foreach (TransportResponseType transportResponse in transportResponses)
            {
                // Checks the sender organisation, not the source organisation that deliver tests
                // when deciding whether to forward.
                if (!HealthcareIdentifierUtility.IsInternalOrganisationId(transportResponse.metadata.senderOrganisation))
                {
                    // The first non-internal sender throws a MetadataFailure deliver fault
                    // carrying that entry's metadata, so later entries are not checked.
                    throw FaultUtility.MakeDeliverFault(DeliverErrorCodeType.MetadataFailure, MessageUtility.GetMessage("E_0008", transportResponse.metadata.senderOrganisation), transportResponse.metadata);
                }
            }
        }
    }
}
