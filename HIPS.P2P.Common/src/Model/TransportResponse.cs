/*
 * Models one transport response, tied to an optional sealed message. It holds a class and a
 * status, optional sender and receiver organisations alongside their URIs, and a source URI. It
 * also records the response time and identifier, a final flag, a response code, a message, a
 * digest and a delivery endpoint, plus a list of metadata entries that starts empty. Ids and
 * navigation objects are separate properties that this class does not keep in step.
 */
namespace HIPS.P2P.Common.Model
{
    using System;
    using System.Collections.Generic;
    
    public partial class TransportResponse : ModelBase
    {
        /// <summary>
        /// The metadata list starts empty, so entries can be added to a new response directly.
        /// </summary>
        public TransportResponse()
        {
            this.TransportResponseMetadatas = new List<TransportResponseMetadata>();
        }
    
        public int TransportResponseId { get; set; }
        public int TransportResponseClassId { get; set; }
        public int TransportResponseStatusId { get; set; }
        /// <summary>
        /// The organisation ids are optional, while the URIs are plain strings, so a response can
        /// name an organisation by URI without linking a stored one.
        /// </summary>
        public Nullable<int> ReceiverOrganisationId { get; set; }
        public Nullable<int> SenderOrganisationId { get; set; }
        public string ReceiverOrganisationUri { get; set; }
        public string SenderOrganisationUri { get; set; }
        /// <summary>
        /// SourceOrganisationUri has no matching id or navigation property.
        /// </summary>
        public string SourceOrganisationUri { get; set; }
        public string InvocationIdentifier { get; set; }
        /// <summary>
        /// A null id means the response is not linked to any stored sealed message.
        /// </summary>
        public Nullable<int> SealedMessageId { get; set; }
        public System.DateTime ResponseTime { get; set; }
        public string ResponseIdentifier { get; set; }
        /// <summary>
        /// Final is a plain flag; this class does not stop several responses for the same message
        /// from being marked final.
        /// </summary>
        public bool Final { get; set; }
        public string ResponseCode { get; set; }
        public string Message { get; set; }
        public string DigestValue { get; set; }
        public string DeliveryEndpoint { get; set; }
    
        public virtual ProviderOrganisation ReceiverOrganisation { get; set; }
        public virtual ProviderOrganisation SenderOrganisation { get; set; }
        public virtual SealedMessage SealedMessage { get; set; }
        public virtual TransportResponseClass TransportResponseClass { get; set; }
        public virtual TransportResponseStatus TransportResponseStatus { get; set; }
        public virtual ICollection<TransportResponseMetadata> TransportResponseMetadatas { get; set; }
    }
}
