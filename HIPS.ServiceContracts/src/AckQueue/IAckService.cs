using System.ServiceModel;
using HIPS.ServiceContracts.AckQueue.Message;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.Fault;
using WCFExtras.Wsdl.Documentation;

namespace HIPS.ServiceContracts.AckQueue
{
    /// <summary>
    /// Contract for the HIPS ack queue service request/response operations.
    /// </summary>
    [XmlComments]
    [ServiceContract(Namespace = Constants.ServiceContracts.Ack.Namespace)]
    public interface IAckService
    {
        /// <summary>
        /// Queue an acknowledgement to be sent to the provider EHR.
        /// </summary>
        /// <param name="request">The request containing the acknowledgement.</param>
        /// <returns>The response to the request.</returns>
        [OperationContract]
        SendAckResponse SendAck(SendAckRequest request);
    }
}
