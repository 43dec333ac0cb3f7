namespace HIPS.P2P.Service.Contract.Messaging.Publishing
{
    using System.ServiceModel;
    using HIPS.P2P.Service.Contract.Messaging.Publishing.Messages;

    /// <summary>
    /// Contract for the service used to receive message gestures. This service is required for the provider
    /// to provider messaging capability to be enabled.
    /// </summary>
    [ServiceContract(Namespace = "http://torvirix.hips.p2p/2014/03/messaging/publishing")]
    public interface IMessagePublishingService
    {
        /// <summary>
        /// Publish an incoming P2P message for local system consumption.
        /// </summary>
        /// <param name="request">Publish request.</param>
        [OperationContract]
        void PublishMessage(PublishMessageRequest request);
    }
}
