using System.ServiceModel;
using Umr = HIPS.Decrypter.Service.Contract.Types.Umr;

namespace HIPS.Decrypter.Service.Contract.Contracts
{
    /// <summary>
    /// Unsealed Message Retrieval: hands the stored sealed messages to internal clients, decrypted.
    /// </summary>
    [ServiceContract(Name = "UnsealedMessageRetrieval", Namespace = "http://torvirix.hips.smd/smd/svc/UnsealedMessageRetrieval/2011")]
    // Also on each operation: Mono takes the serializer from the operation only.
    [XmlSerializerFormat(SupportFaults = true)]
    public interface IUnsealedMessageRetrieval
    {
        /// <summary>
        /// Retrieves stored sealed messages, up to the limit given, and decrypts each one.
        /// </summary>
        [OperationContract]
        [XmlSerializerFormat(SupportFaults = true)]
        [FaultContract(typeof(Umr.RetrieveErrorType))]
        [FaultContract(typeof(Types.StandardErrorType))]
        Umr.retrieveResponse1 retrieve(Umr.retrieveRequest request);
    }
}
