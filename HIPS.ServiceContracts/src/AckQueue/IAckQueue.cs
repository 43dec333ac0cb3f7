using System.ServiceModel;
using HIPS.ServiceContracts.AckQueue.Message;
using HIPS.ServiceContracts.Common;

namespace HIPS.ServiceContracts.AckQueue
{
    /// <summary>
    /// Contract for the HIPS acknowledgment service one-way operations.
    /// </summary>
    [ServiceContract(Namespace = Constants.ServiceContracts.Ack.Namespace)]
    public interface IAckQueue
    {
        /// <summary>
        /// One-way service call to queue a response for delivery to the named provider queue.
        /// </summary>
        /// <param name="request">A reference to the object containing the request parameters.</param>
        [OperationContract(IsOneWay = true)]
        void SendAck(SendAckQueueRequest request);
    }
}
