using System.ServiceModel;
using Smd = HIPS.SMD.Service.Contract.Types.Smd;

namespace HIPS.SMD.Service.Contract.Contracts
{
    /// <summary>
    /// Sealed Message Delivery: accepts a sealed message, to store it for a local organisation or forward it to another one.
    /// </summary>
    [ServiceContract(Name = "SealedMessageDelivery", Namespace = "http://ns.electronichealth.net.au/smd/svc/SealedMessageDelivery/2010")]
    // Also on each operation: Mono takes the serializer from the operation only.
    [XmlSerializerFormat(SupportFaults = true)]
    public interface ISealedMessageDelivery
    {
        /// <summary>
        /// Delivers a sealed message.
        /// </summary>
        [OperationContract]
        [XmlSerializerFormat(SupportFaults = true)]
        [FaultContract(typeof(Smd.DeliverErrorType))]
        [FaultContract(typeof(Types.StandardErrorType))]
        Smd.deliverResponse1 deliver(Smd.deliverRequest request);
    }
}
