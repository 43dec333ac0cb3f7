using System.ServiceModel;
using HIPS.PcehrSchemas;
using HIPS.ServiceContracts.Common;

namespace HIPS.ServiceContracts.ServiceInterfaces
{
    /// <summary>
    /// Contract for the HIPS PCEHR queue one-way operations. The PCEHR operations that HIPS saves
    /// as queue items are sent here, and the queue carries each one out against the PCEHR system
    /// in its own transaction.
    /// </summary>
    [ServiceContract(Namespace = Constants.ServiceContracts.Namespace)]
    public interface IPcehrQueueInterface
    {
        /// <summary>
        /// One-way service call to remove a document from the PCEHR.
        /// </summary>
        /// <param name="message">The queued removal.</param>
        [OperationContract(IsOneWay = true)]
        void SendRemoveRequest(QueuedRemoveOperation message);

        /// <summary>
        /// One-way service call to upload a document to the PCEHR.
        /// </summary>
        /// <param name="message">The queued upload.</param>
        [OperationContract(IsOneWay = true)]
        void SendUploadRequest(QueuedUploadOperation message);

        /// <summary>
        /// One-way service call to upload or remove a pathology report received in an HL7 message.
        /// </summary>
        /// <param name="message">The queued pathology report.</param>
        [OperationContract(IsOneWay = true)]
        void SendPathologyRequest(QueuedHL7ReportOperation message);

        /// <summary>
        /// One-way service call to upload or remove a diagnostic imaging report received in an HL7
        /// message.
        /// </summary>
        /// <param name="message">The queued diagnostic imaging report.</param>
        [OperationContract(IsOneWay = true)]
        void SendImagingRequest(QueuedHL7ReportOperation message);
    }
}
