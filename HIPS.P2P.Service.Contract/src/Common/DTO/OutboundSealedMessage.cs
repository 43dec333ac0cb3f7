using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    ///     Contains all combined metadata elements of a outbound message
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03"), KnownType(typeof(PersistedDTOBase)),
     KnownType(typeof(SealedMessage))]
    public class OutboundSealedMessage : SealedMessage
    {
        /// <summary>
        /// Gets or sets describes the details of the outbound message 
        /// </summary>
        [DataMember(IsRequired = true)]
        public OutboundMessageStatus MessageStatus { get; set; }

        /// <summary>
        /// Gets or sets the selected interaction record used to create the message
        /// Typically the Delegate section will be different, depending on what was discovered during the search
        /// Additionally, the Payload encryption certificate will be stored in the PayloadEncryptionCertification property
        /// because it can change overtime, and a historical record should be maintained
        /// </summary>
        [DataMember(IsRequired = true)]
        public InteractionRecord InteractionRecord { get; set; }
    }
}
