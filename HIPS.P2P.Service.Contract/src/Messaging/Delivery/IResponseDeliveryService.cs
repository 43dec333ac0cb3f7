namespace HIPS.P2P.Service.Contract.Messaging.Delivery
{
    using System.ServiceModel;

    /// <summary>
    /// Contract for the service used to receive response messages. This service is required for provider to provider
    /// messaging capability, where a callback operation is expected to be provided.
    /// It is not allowed to throw a SOAP fault on this contract because P2P message
    /// delivery and receipt services must not participate in the message propagation
    /// conversation. I expect to see the "otherwise" fault code in all operations.
    /// This contract is purely informational.
    /// </summary>
    [ServiceContract(Namespace = "http://torvirix.hips.p2p/2014/03/messaging/delivery")]
    public interface IResponseDeliveryService
    {
        /// <summary>
        /// Parameterless operation just used to establish a session.
        /// </summary>
        [OperationContract]
        void DummyOperation();
    }
}
