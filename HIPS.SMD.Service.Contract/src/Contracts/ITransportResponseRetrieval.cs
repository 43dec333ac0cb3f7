using System.ServiceModel;
using Trr = HIPS.SMD.Service.Contract.Types.Trr;

namespace HIPS.SMD.Service.Contract.Contracts
{
    /// <summary>
    /// Transport Response Retrieval: hands stored transport responses to internal clients and removes them once taken.
    /// </summary>
    [ServiceContract(Name = "TransportResponseRetrieval", Namespace = "http://ns.electronichealth.net.au/smd/svc/TransportResponseRetrieval/2010")]
    // Also on each operation: Mono takes the serializer from the operation only.
    [XmlSerializerFormat(SupportFaults = true)]
    public interface ITransportResponseRetrieval
    {
        /// <summary>
        /// Retrieves stored transport responses, oldest first, up to the limit given.
        /// </summary>
        [OperationContract]
        [XmlSerializerFormat(SupportFaults = true)]
        [FaultContract(typeof(Trr.RetrieveErrorType))]
        [FaultContract(typeof(Types.StandardErrorType))]
        Trr.retrieveResponse1 retrieve(Trr.retrieveRequest request);
        /// <summary>
        /// Removes transport responses that were retrieved.
        /// </summary>
        [OperationContract]
        [XmlSerializerFormat(SupportFaults = true)]
        [FaultContract(typeof(Trr.RemoveErrorType))]
        [FaultContract(typeof(Types.StandardErrorType))]
        Trr.removeResponse remove(Trr.removeRequest request);
    }
}
