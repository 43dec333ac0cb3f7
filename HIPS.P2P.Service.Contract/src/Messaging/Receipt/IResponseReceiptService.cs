namespace HIPS.P2P.Service.Contract.Messaging.Receipt
{
    using System.ServiceModel;

    /// <summary>
    /// Contract for the service used to receive response messages.
    /// It is not allowed to throw a SOAP fault on this contract because the response receipt and message receipt services must not participate
    /// in the same message propagation conversation. I expect to see the "otherwise" fault code in all operations used on this contract.
    /// This contract is purely informational.
    /// </summary>
    [ServiceContract(Namespace = "http://torvirix.hips.p2p/2014/03/messaging/receipt")]
    public interface IResponseReceiptService
    {
        /// <summary>
        /// Parameterless operation just used for session establishment.
        /// It must never be invoked.
        /// </summary>
        [OperationContract]
        void DummyOperation();
    }
}
