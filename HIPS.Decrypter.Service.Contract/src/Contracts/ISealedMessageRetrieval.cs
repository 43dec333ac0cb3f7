using System.ServiceModel;
using Smr = HIPS.Decrypter.Service.Contract.Types.Smr;

namespace HIPS.Decrypter.Service.Contract.Contracts
{
    /// <summary>
    /// Sealed Message Retrieval as the decrypter calls it: the stored sealed messages, still encrypted.
    /// </summary>
    [ServiceContract(Name = "SealedMessageRetrieval", Namespace = "http://torvirix.hips.smd/smd/svc/SealedMessageRetrieval/2011")]
    // Also on each operation: Mono takes the serializer from the operation only.
    [XmlSerializerFormat(SupportFaults = true)]
    public interface ISealedMessageRetrieval
    {
        /// <summary>
        /// Retrieves stored sealed messages, oldest first, up to the limit given.
        /// </summary>
        [OperationContract]
        [XmlSerializerFormat(SupportFaults = true)]
        [FaultContract(typeof(Types.StandardErrorType))]
        Smr.retrieveResponse1 retrieve(Smr.retrieveRequest request);
    }
}
