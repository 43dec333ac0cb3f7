namespace HIPS.P2P.Service.Contract.Messaging.Delivery
{
    using System.ServiceModel;
    using Common.Fault;
    using Message;

    /// <summary>
    /// Contract for the service used for sending messages. This service contract
    /// provides additional session and resumption handling artifacts.
    /// </summary>
    [ServiceContract(Namespace = "http://torvirix.hips.p2p/2014/03/messaging/delivery")]
    public interface IMessageDeliveryService
    {
        /// <summary>
        /// Declare a message for message sending.
        /// </summary>
        /// <param name="request">Send request.</param>
        /// <returns>Send response.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        SendMessageResponse SendMessage(SendMessageRequest request);

        /// <summary>
        /// Query messages.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>Master response.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        QueryMessagesResponse QueryMessages(QueryMessagesRequest request);

        /// <summary>
        /// Retry a message.
        /// </summary>
        /// <param name="request">Retry request.</param>
        /// <returns>Retry response.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        RetryMessageResponse RetryMessage(RetryMessageRequest request);

        /// <summary>
        /// Abort a message.
        /// </summary>
        /// <param name="request">Abort request.</param>
        /// <returns>Abort response.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        AbortMessageResponse AbortMessage(AbortMessageRequest request);

        /// <summary>
        /// Obtain message gesture details.
        /// </summary>
        /// <param name="request">Get request.</param>
        /// <returns>Get response.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        GetMessageResponse GetMessage(GetMessageRequest request);

        /// <summary>
        /// Obtain CDA document object related to the given message gesture.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>Response.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        GetCdaMessageResponse GetCdaMessage(GetCdaMessageRequest request);
    }
}
