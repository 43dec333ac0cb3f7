namespace HIPS.P2P.Service.Contract.Messaging.Receipt
{
    using System.ServiceModel;
    using Common.Fault;
    using Message;

    /// <summary>
    /// Contract for the service used to receive requests from a P2P client.
    /// </summary>
    [ServiceContract(Namespace = "http://torvirix.hips.p2p/2014/03/messaging/receipt")]
    public interface IMessageReceiptService
    {
        /// <summary>
        /// Query queued messages.
        /// </summary>
        /// <param name="request">Message query.</param>
        /// <returns>Message listing.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        QueryMessagesResponse QueryMessages(QueryMessagesRequest request);

        /// <summary>
        /// Retry a response.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>Response.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        RetryResponseResponse RetryResponse(RetryResponseRequest request);

        /// <summary>
        /// Abort a response.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>Response.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        AbortResponseResponse AbortResponse(AbortResponseRequest request);

        /// <summary>
        /// Get message (individual) gesture details.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>Response.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        GetMessageResponse GetMessage(GetMessageRequest request);

        /// <summary>
        /// Get CDA message (individual) gesture details.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>Response.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        GetCdaMessageResponse GetCdaMessage(GetCdaMessageRequest request);

        /// <summary>
        /// Remove message.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>Response.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        RemoveMessageResponse RemoveMessage(RemoveMessageRequest request);
    }
}
