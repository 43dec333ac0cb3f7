/*
 * Lists message lifecycle states in numeric bands: inbound states from 1 to 8, outbound states
 * from 20 to 27, and undeliverable outcomes at 28 and 29.
 */
namespace HIPS.P2P.Common
{
    using System.Runtime.Serialization;

    public enum MessageStatus
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        Inbound_Received = 1,
        [EnumMember]
        Inbound_Unacknowledged = 2,
        [EnumMember]
        Inbound_Unpublished = 3,
        [EnumMember]
        Inbound_Published = 4,
        [EnumMember]
        Inbound_Retrieved = 5,
        [EnumMember]
        Inbound_Failed = 6,
        [EnumMember]
        Inbound_Expired = 7,
        [EnumMember]
        Inbound_Removed = 8,

        /// <summary>
        /// Outbound states start at 20, leaving 9 to 19 unused, so the two directions stay in
        /// separate numeric ranges.
        /// </summary>
        [EnumMember]
        Outbound_Undelivered = 20,
        [EnumMember]
        Outbound_Delivered = 21,
        [EnumMember]
        Outbound_Responded = 22,
        [EnumMember]
        Outbound_Acknowledged = 23,
        [EnumMember]
        Outbound_Failed = 24,
        [EnumMember]
        Outbound_Expired = 25,
        [EnumMember]
        Outbound_Removed = 26,
        [EnumMember]
        Outbound_Retried = 27,

        /// <summary>
        /// These carry no direction prefix and continue the numbering straight after
        /// Outbound_Retried.
        /// </summary>
        [EnumMember]
        Undeliverable_Expired = 28,
        [EnumMember]
        Undeliverable_ExceededRetryCount = 29
    }
}
