using System.ServiceModel;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.DTO.ParticipatingIndividual;
using HIPS.ServiceContracts.Common.DTO.PatientIdentifier;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HIPS.ServiceContracts.Common.Message;
using HIPS.PcehrSchemas;

namespace HIPS.ServiceContracts.AckQueue.Message
{
    /// <summary>
    /// Represents a request to the HIPS Ack service to send an acknowledgement for 
    /// a submitted message ID (typically the clinical document ID) to the originator
    /// of the message that was queued to the PCEHR service for the message ID.
    /// </summary>
    [ServiceKnownType(typeof(RequestBase))]
    [MessageContract(WrapperNamespace = Constants.ServiceContracts.Ack.Namespace)]
    public class SendAckQueueRequest : RequestBase
    {
        /// <summary>
        /// The acknowledgement sent in response to a previous request.
        /// </summary>
        [MessageBodyMember(Order = 2)]
        [NotNullValidator]
        [ObjectValidator(ValidateActualType = true)]
        public QueuedAcknowledgementOperation Acknowledgement { get; set; }
    }

    /// <summary>
    /// Represents a request to the HIPS Ack service to send an acknowledgement.
    /// </summary>
    [ServiceKnownType(typeof(RequestBase))]
    [MessageContract(WrapperNamespace = Constants.ServiceContracts.Ack.Namespace)]
    public class SendAckRequest : RequestBase
    {
        /// <summary>
        /// The acknowledgement sent in response to a previous request.
        /// </summary>
        [NotNullValidator]
        [MessageBodyMember(Order = 2)]
        public string Acknowledgement { get; set; }
    }

    /// <summary>
    /// Represents the response from the HIPS Ack service.
    /// </summary>
    [MessageContract(WrapperNamespace = Constants.ServiceContracts.Ack.Namespace)]
    public class SendAckResponse : ResponseBase
    {
    }
}
