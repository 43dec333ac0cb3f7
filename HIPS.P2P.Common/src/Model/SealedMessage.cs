/*
 * Models one sealed message as stored: its direction, status, payload, optional interaction
 * record, retry count, digest, creation and optional expiry times, and invocation identifier. It
 * owns a list of metadata entries and a list of transport responses that refer back to it, both
 * started empty.
 */
namespace HIPS.P2P.Common.Model
{
    using System;
    using System.Collections.Generic;

    public partial class SealedMessage : ModelBase
    {
        /// <summary>
        /// Both collections start as empty lists, so metadata and responses can be attached to a
        /// new message right away.
        /// </summary>
        public SealedMessage()
        {
            this.SealedMessageMetadatas = new List<SealedMessageMetadata>();
            this.TransportResponses = new List<TransportResponse>();
        }

        public int SealedMessageId { get; set; }
        public int MessageDirectionId { get; set; }
        public int MessageStatusId { get; set; }
        public int MessagePayloadId { get; set; }
        /// <summary>
        /// The interaction record is optional, and a null id means the message is not tied to one.
        /// </summary>
        public Nullable<int> InteractionRecordId { get; set; }
        /// <summary>
        /// RetryCount is a plain int with no bound enforced here, so any limit on retries lies with
        /// the code that changes it.
        /// </summary>
        public int RetryCount { get; set; }
        public string DigestValue { get; set; }
        public System.DateTime CreationTime { get; set; }
        /// <summary>
        /// CreationTime is always set (a non-nullable DateTime), while a null ExpiryTime means no
        /// expiry is recorded.
        /// </summary>
        public Nullable<System.DateTime> ExpiryTime { get; set; }
        /// <summary>
        /// TransportResponse also carries an InvocationIdentifier, so the two can be compared by
        /// this string as well as through SealedMessageId.
        /// </summary>
        public string InvocationIdentifier { get; set; }

        public virtual InteractionRecord InteractionRecord { get; set; }
        public virtual MessageDirection MessageDirection { get; set; }
        public virtual MessagePayload MessagePayload { get; set; }
        public virtual MessageStatus MessageStatus { get; set; }
        public virtual ICollection<SealedMessageMetadata> SealedMessageMetadatas { get; set; }
        /// <summary>
        /// TransportResponse.SealedMessageId is nullable, so some responses may belong to no
        /// message and never show up in this collection.
        /// </summary>
        public virtual ICollection<TransportResponse> TransportResponses { get; set; }
    }
}
