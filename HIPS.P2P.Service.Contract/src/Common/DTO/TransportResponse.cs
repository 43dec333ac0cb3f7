using System;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Collections.Generic;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// Describes how the P2P endpoint has responded to the transport operation.
    /// This is limtied to receiving responses as part of the operation
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03"), KnownType(typeof(PersistedDTOBase))]
    public class TransportResponse : PersistedDTOBase
    {
        /// <summary>
        /// Gets or sets the response identifier
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ResponseIdentifier { get; set; }

        /// <summary>
        /// The time when the response was generated
        /// </summary>
        [DataMember(IsRequired = true)]
        public DateTime ResponseTime { get; set; }

        /// <summary>
        /// Response class defines whether the response points to an error message or an applicatoin ack message
        /// </summary>
        [DataMember(IsRequired = true)]
        public TransportResponseClass ResponseClass { get; set; }

        /// <summary>
        /// Repsonse status describes the status of the transport operation
        /// </summary>
        [DataMember(IsRequired = true)]
        public TransportResponseStatus ResponseStatus { get; set; }

        /// <summary>
        /// Final implies a response has been received and that no further updates 
        /// to this message status will be made. If true, all previous responses are regarded as implicitly 
        /// superseded by this response, and therefore intermediate responses do not need to be provided.
        /// </summary>
        [DataMember(IsRequired = true)]
        public bool Final { get; set; }

        /// <summary>
        /// Gets or sets HL7 ORU acknowledgement code (if response class is HL7_APPLICAITON_ACK) or in the case of HL7 errors ERR - Error code
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ResponseCode { get; set; }

        /// <summary>
        /// In the case of errors, free text commentary as to the details of the error; or in the case of  ACK,
        /// free text commentary containing additional details regarding the acknowledgement.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Message { get; set; }

        /// <summary>
        /// Digest value generated as part of the XML security signing
        /// </summary>
        [DataMember(IsRequired = true)]
        public string DigestValue { get; set; }
     
        
        /// <summary>
        /// The identity of the endpoint that creates this response
        /// </summary>
        [DataMember(IsRequired = true)]
        public string DeliveryEndpoint { get; set; }

        /// <summary>
        /// Other transport responses that are out of the scope
        /// of a transporte operation.
        /// </summary>
        [DataMember(IsRequired = true)]
        public List<OtherTransportMetadata> OtherTransportMetadata { get; set; }
    }
}
