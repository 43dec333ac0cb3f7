/*
 * Wraps the three messaging contracts, publishing, receipt and delivery, in WCF ClientBase proxies
 * that are each built from a named configuration endpoint. Each method hands its request straight
 * to the channel and returns the service's reply, adding no checks, retries or state of its own.
 * Receipt and delivery define message types with the same names, so those signatures carry full
 * namespaces.
 */
using System.ServiceModel;
using HIPS.P2P.Service.Contract.Messaging.Delivery;
using HIPS.P2P.Service.Contract.Messaging.Delivery.Message;
using HIPS.P2P.Service.Contract.Messaging.Publishing;
using HIPS.P2P.Service.Contract.Messaging.Publishing.Messages;
using HIPS.P2P.Service.Contract.Messaging.Receipt;
using HIPS.P2P.Service.Contract.Messaging.Receipt.Message;

namespace HIPS.P2P.Client.Proxy
{
    public class MessagePublishingProxy : ClientBase<IMessagePublishingService>
    {
        public MessagePublishingProxy(        string endpointName)
            : base(endpointName)
        {
        }

        /// <summary>
        /// This is the only method in these proxies with no return value, so the caller receives no
        /// response object from publishing.
        /// </summary>
        public void PublishMessage(PublishMessageRequest request)
        {
            Channel.PublishMessage(request);
        }
    }

    public class MessageReceiptProxy : ClientBase<IMessageReceiptService>
    {
        public MessageReceiptProxy(string endpointName)
            : base(endpointName)
        {
        }

        /// <summary>
        /// QueryMessages, GetMessage and GetCdaMessage messages exist in both the Receipt and
        /// Delivery namespaces imported above, and the full names keep this proxy bound to the
        /// receipt types.
        /// </summary>
        public Service.Contract.Messaging.Receipt.Message.QueryMessagesResponse QueryMessages(Service.Contract.Messaging.Receipt.Message.QueryMessagesRequest request)
        {
            return Channel.QueryMessages(request);
        }

        /// <summary>
        /// Each retry or abort is an independent call; the proxy does not record which responses
        /// were retried or aborted.
        /// </summary>
        public RetryResponseResponse RetryResponse(RetryResponseRequest request)
        {
            return Channel.RetryResponse(request);
        }

        public AbortResponseResponse AbortResponse(AbortResponseRequest request)
        {
            return Channel.AbortResponse(request);
        }

        public Service.Contract.Messaging.Receipt.Message.GetMessageResponse GetMessage(Service.Contract.Messaging.Receipt.Message.GetMessageRequest request)
        {
            return Channel.GetMessage(request);
        }

        public Service.Contract.Messaging.Receipt.Message.GetCdaMessageResponse GetCdaMessage(Service.Contract.Messaging.Receipt.Message.GetCdaMessageRequest request)
        {
            return Channel.GetCdaMessage(request);
        }

        public RemoveMessageResponse RemoveMessage(RemoveMessageRequest request)
        {
            return Channel.RemoveMessage(request);
        }
    }

    /// <summary>
    /// Proxy for delivery; retry, abort and get act only on what their requests carry, since the
    /// proxy keeps nothing from earlier SendMessage calls.
    /// </summary>
    public class MessageDeliveryProxy : ClientBase<IMessageDeliveryService>
    {
        public MessageDeliveryProxy(string endpointName)
            : base(endpointName)
        {
        }

        public SendMessageResponse SendMessage(SendMessageRequest request)
        {
            return Channel.SendMessage(request);
        }

        /// <summary>
        /// Qualified to pick the delivery message types rather than the receipt ones with the same
        /// names.
        /// </summary>
        public Service.Contract.Messaging.Delivery.Message.QueryMessagesResponse QueryMessages(Service.Contract.Messaging.Delivery.Message.QueryMessagesRequest request)
        {
            return Channel.QueryMessages(request);
        } 

        public RetryMessageResponse RetryMessage(RetryMessageRequest request)
        {
            return Channel.RetryMessage(request);
        }

        public AbortMessageResponse AbortMessage(AbortMessageRequest request)
        {
            return Channel.AbortMessage(request);
        }

        public Service.Contract.Messaging.Delivery.Message.GetMessageResponse GetMessage(Service.Contract.Messaging.Delivery.Message.GetMessageRequest request)
        {
            return Channel.GetMessage(request);
        }

        public Service.Contract.Messaging.Delivery.Message.GetCdaMessageResponse GetCdaMessage(Service.Contract.Messaging.Delivery.Message.GetCdaMessageRequest request)
        {
            return Channel.GetCdaMessage(request);
        }
    }
}
