/*
 * Delivers one transport response to the transport response delivery service. Deliver validates
 * the response, maps it to the contract type, wraps it in a one-element array and sends it; on
 * success it returns nothing. Delivery faults and standard faults are converted through the fault
 * profile into an SmdServiceException that carries the fault message. The exception is a standard
 * fault whose message starts with the duplicate prefix: it is treated as success, so sending the
 * same response again does not fail.
 */
using System;
using System.ServiceModel;
using HIPS.SMD.Client.Proxy;
using HIPS.P2P.Common.Exception;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Resource.Smd.Mapping;
using HIPS.SMD.Service.Contract.Types.Trd;
using HIPS.P2P.Resource.Smd.Utility;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Common.Model.UserIdentity;
using SealedMessagePayload = HIPS.P2P.Common.Model.MessagePayload;
using ContentIdentifier = HIPS.P2P.Common.Model.PayloadScheme;

namespace HIPS.P2P.Resource.Smd.Service
{
    #region Class Declarations

    public class TransportResponseDeliveryService : ResourceAccessServiceBase<TransportResponseDeliveryProxy>, IDisposable
    {
        #region Constants

        /// <summary>
        /// Prefix of a standard fault message that Deliver treats as an already delivered response
        /// rather than as an error. Only the start is compared, so any ID may follow it.
        /// </summary>
        private const string DUPLICATE_MESSAGE = "Duplicate Transport Response Response ID: ";

        #endregion
        #region Constructors

        public TransportResponseDeliveryService(UserBase userContext) : base(userContext)
        {
            this.ClientProxy = new TransportResponseDeliveryProxy("SmdTransportResponseDeliveryEndPoint");
        }

        #endregion

        #region Members

        public void Deliver(TransportResponse transportResponse)
        {
            // Validation throws before any request is built, so a response that fails it is never
            // sent.
            ValidateDeliver(transportResponse);

            deliverRequest request;

            deliverRequest deliverRequest = new deliverRequest();
            // The contract takes an array, but each call here sends exactly one mapped response.
            deliverRequest.deliver = new TransportResponseType[] { ObjectMapper.Map<TransportResponseType>(transportResponse) };

            request = deliverRequest;

            try
            {
                this.ClientProxy.deliver(request);
            }
            catch (FaultException<DeliverErrorType> deliverException)
            {
                // The thrown SmdServiceException keeps only the fault's Message; the mapping drops
                // the typed Detail.
                throw ObjectMapper.Map<SmdServiceException>(deliverException);
            }
            catch (FaultException<global::HIPS.SMD.Service.Contract.Types.StandardErrorType> standardException)
            {
                // StartsWith(string) is case-sensitive and uses the current culture. Example: the
                // prefix followed by any response ID returns here without throwing, while any
                // other standard fault is rethrown as SmdServiceException.
                if (standardException.Message.StartsWith(DUPLICATE_MESSAGE))
                {
                    return;
                }
                throw ObjectMapper.Map<SmdServiceException>(standardException);
            }
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Throws on the first failing check, naming the dotted path of the member. The null checks
        /// come before the URI checks that read through SealedMessage, MessagePayload and
        /// PayloadScheme, so those reads cannot hit a null.
        /// </summary>
        private void ValidateDeliver(
            TransportResponse transportResponse)
        {
            if (transportResponse == null)
            {
                throw new ArgumentNullException(nameof(transportResponse));
            }
            // Class and status ids of 0 mean None and are rejected.
            if (transportResponse.TransportResponseClassId == 0)
            {
                throw new ArgumentException("Argument must not be None.", $"{nameof(transportResponse)}.{nameof(TransportResponse.TransportResponseClassId)}");
            }
            if (transportResponse.TransportResponseStatusId == 0)
            {
                throw new ArgumentException("Argument must not be None.", $"{nameof(transportResponse)}.{nameof(TransportResponse.TransportResponseStatusId)}");
            }
            if (transportResponse.SealedMessage == null)
            {
                throw new ArgumentNullException($"{nameof(transportResponse)}.{nameof(TransportResponse.SealedMessage)}");
            }
            if (transportResponse.SealedMessage.MessagePayload == null)
            {
                throw new ArgumentNullException($"{nameof(transportResponse)}.{nameof(TransportResponse.SealedMessage)}.{nameof(SealedMessage.MessagePayload)}");
            }
            if (transportResponse.SealedMessage.MessagePayload.PayloadScheme == null)
            {
                throw new ArgumentNullException($"{nameof(transportResponse)}.{nameof(TransportResponse.SealedMessage)}.{nameof(SealedMessage.MessagePayload)}.{nameof(SealedMessagePayload.PayloadScheme)}");
            }
            // Message only needs non-whitespace text, unlike the values below, which must also
            // parse as URIs.
            if (string.IsNullOrWhiteSpace(transportResponse.Message))
            {
                throw new ArgumentException("Argument must not be null or whitespace.", $"{nameof(transportResponse)}.{nameof(TransportResponse.Message)}");
            }
            Helpers.ValidateUri(transportResponse.SealedMessage.MessagePayload.PayloadScheme.QualifiedIdentifier, $"{nameof(transportResponse)}.{nameof(TransportResponse.SealedMessage)}.{nameof(SealedMessage.MessagePayload)}.{nameof(SealedMessagePayload.PayloadScheme)}.{nameof(ContentIdentifier.QualifiedIdentifier)}");
            Helpers.ValidateUri(transportResponse.DeliveryEndpoint, $"{nameof(transportResponse)}.{nameof(TransportResponse.DeliveryEndpoint)}");
            Helpers.ValidateUri(transportResponse.InvocationIdentifier, $"{nameof(transportResponse)}.{nameof(TransportResponse.InvocationIdentifier)}");
            Helpers.ValidateUri(transportResponse.ReceiverOrganisationUri, $"{nameof(transportResponse)}.{nameof(TransportResponse.ReceiverOrganisationUri)}");
            // ResponseCode is the only value here that may be relative, so a code without a scheme
            // passes; each other URI in this method must be absolute. A null ResponseCode is still
            // rejected because ignoreNull is false.
            Helpers.ValidateUri(transportResponse.ResponseCode, $"{nameof(transportResponse)}.{nameof(TransportResponse.ResponseCode)}", false, true);
            Helpers.ValidateUri(transportResponse.ResponseIdentifier, $"{nameof(transportResponse)}.{nameof(TransportResponse.ResponseIdentifier)}");
            Helpers.ValidateUri(transportResponse.SenderOrganisationUri, $"{nameof(transportResponse)}.{nameof(TransportResponse.SenderOrganisationUri)}");
            Helpers.ValidateUri(transportResponse.SourceOrganisationUri,$"{nameof(transportResponse)}.{nameof(TransportResponse.SourceOrganisationUri)}");
        }

        #endregion

        /// <summary>
        /// An explicit interface member cannot be called by name through this, so the call binds to
        /// the class's other accessible Dispose method.
        /// </summary>
        void IDisposable.Dispose()
        {
            this.Dispose();
        }
    }

    #endregion
}
