using System.ServiceModel;
using Smd = HIPS.SMD.Service.Contract.Types.Smd;
using Trd = HIPS.SMD.Service.Contract.Types.Trd;

namespace HIPS.SMD.Service.Contract.Contracts
{
    /// <summary>
    /// Transport Response Delivery: accepts transport responses, to store them for a local organisation or forward them to the sender.
    /// </summary>
    [ServiceContract(Name = "TransportResponseDelivery", Namespace = "http://ns.electronichealth.net.au/smd/svc/TransportResponseDelivery/2010")]
    // Also on each operation: Mono takes the serializer from the operation only.
    [XmlSerializerFormat(SupportFaults = true)]
    public interface ITransportResponseDelivery
    {
        /// <summary>
        /// Delivers transport responses.
        /// </summary>
        [OperationContract]
        [XmlSerializerFormat(SupportFaults = true)]
        [FaultContract(typeof(Trd.DeliverErrorType))]
        [FaultContract(typeof(Smd.DeliverErrorType), Namespace = "http://ns.electronichealth.net.au/smd/svc/SealedMessageDelivery/2010")]
        [FaultContract(typeof(Types.StandardErrorType))]
        Trd.deliverResponse1 deliver(Trd.deliverRequest request);
    }
}
