using System.ServiceModel;
using Error = HIPS.SMD.Service.Contract.Types.Error;

namespace HIPS.SMD.Service.Contract.Contracts
{
    /// <summary>
    /// Error Message Retrieval: hands the entries of the SMD error log to internal clients.
    /// </summary>
    [ServiceContract(Name = "ErrorMessageRetrieval", Namespace = "http://torvirix.hips.smd/smd/svc/ErrorMessageRetrieval/2011")]
    // Also on each operation: Mono takes the serializer from the operation only.
    [XmlSerializerFormat(SupportFaults = true)]
    public interface IErrorMessageRetrieval
    {
        /// <summary>
        /// Retrieves error log entries, oldest first, up to the limit given.
        /// </summary>
        [OperationContract]
        [XmlSerializerFormat(SupportFaults = true)]
        [FaultContract(typeof(Types.StandardErrorType))]
        Error.retrieveResponse1 retrieve(Error.retrieveRequest request);
    }
}
