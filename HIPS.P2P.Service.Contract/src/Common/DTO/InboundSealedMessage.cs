using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    ///     Contains all combined metadata elements of a received message
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03"), KnownType(typeof(PersistedDTOBase)),
     KnownType(typeof(SealedMessage))]
    public class InboundSealedMessage : SealedMessage
    {
        /// <summary>
        /// Gets or sets describes the details of the inbound message 
        /// </summary>
        [DataMember(IsRequired = true)]
        public InboundMessageStatus MessageStatus { get; set; }
    }
}
