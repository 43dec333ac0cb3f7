using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    ///     Contains all combined metadata elements of a message
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03"), KnownType(typeof(PersistedDTOBase))]
    public class SealedMessage : PersistedDTOBase
    {
        /// <summary>
        ///     Gets or sets the invocation identifier
        /// </summary>
        [DataMember(IsRequired = true)]
        public string InvocationIdentifier { get; set; }


        /// <summary>
        ///     Gets or sets the Sender
        /// </summary>
        [DataMember(IsRequired = true)]
        public MessageAddressee Sender { get; set; }

        /// <summary>
        ///     Gets or sets the Receiver
        /// </summary>
        [DataMember(IsRequired = true)]
        public MessageAddressee Receiver { get; set; }

        /// <summary>
        /// Gets or sets the a date time 
        /// </summary>
        [DataMember(IsRequired = true)]
        public DateTime MessageTimestamp { get; set; }

        /// <summary>
        /// Gets or sets the transport responses describes how the P2P endpoint has responded to the transport
        /// operation.
        /// </summary>
        [DataMember(IsRequired = true)]
        public List<TransportResponse> TransportResponses { get; set; }

        /// <summary>
        /// Gets or sets the other transport metadata elements that are out of the scope
        /// of a transport operation.
        /// </summary>
        [DataMember(IsRequired = true)]
        public List<OtherTransportMetadata> OtherTransportMetadata { get; set; }

        /// <summary>
        /// The identity knowledge which indentifies the subject of care of the payload
        /// </summary>
        [DataMember(IsRequired = false)]
        public ConsumerIdentity SubjectOfCare { get; set; }


        /// <summary>
        /// Gets or sets the payload scheme
        /// </summary>
        [DataMember(IsRequired = false)]
        public PayloadScheme PayloadScheme { get; set; }
    }
}
