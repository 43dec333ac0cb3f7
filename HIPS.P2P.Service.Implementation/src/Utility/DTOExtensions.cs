/*
 * Converts the contract's direction-specific message statuses, outbound and inbound, into the
 * single MessageStatus enumeration used by the common model, with one switch per direction.
 * ModelExtensions holds the conversions in the other direction.
 */
using HIPS.P2P.Common;
using HIPS.P2P.Service.Contract.Common;

namespace HIPS.P2P.Service.Implementation.Utility
{
    /// <summary>
    /// The class and its methods are internal, so only code in this assembly can call these
    /// conversions.
    /// </summary>
    internal static class DTOExtensions
    {
        /// <summary>
        /// Any outbound value not listed becomes MessageStatus.None rather than throwing.
        /// </summary>
        internal static MessageStatus ToMessageStatus(this OutboundMessageStatus item)
        {
            switch (item)
            {
                case OutboundMessageStatus.Undelivered:
                    return MessageStatus.Outbound_Undelivered;
                case OutboundMessageStatus.Delivered:
                    return MessageStatus.Outbound_Delivered;
                case OutboundMessageStatus.Responded:
                    return MessageStatus.Outbound_Responded;
                case OutboundMessageStatus.Acknowledged:
                    return MessageStatus.Outbound_Acknowledged;
                case OutboundMessageStatus.Failed:
                    return MessageStatus.Outbound_Failed;
                case OutboundMessageStatus.Expired:
                    return MessageStatus.Outbound_Expired;
                case OutboundMessageStatus.Removed:
                    return MessageStatus.Outbound_Removed;
                case OutboundMessageStatus.Retried:
                    return MessageStatus.Outbound_Retried;
                // The two undeliverable outbound values take the Undeliverable_ prefix rather than
                // Outbound_. For example, ExceedRetryCount becomes
                // Undeliverable_ExceededRetryCount, and ToOutboundMessageStatus in ModelExtensions
                // turns it back into ExceedRetryCount.
                case OutboundMessageStatus.UndeliveredExpired:
                    return MessageStatus.Undeliverable_Expired;
                case OutboundMessageStatus.ExceedRetryCount:
                    return MessageStatus.Undeliverable_ExceededRetryCount;
                default:
                    // The contract's own None value also lands here, so an unset outbound status
                    // and an unknown one both give MessageStatus.None.
                    return MessageStatus.None;
            }
        }

        /// <summary>
        /// Each inbound value maps to the MessageStatus of the same name with the Inbound_ prefix.
        /// </summary>
        internal static MessageStatus ToMessageStatus(this InboundMessageStatus item)
        {
            switch (item)
            {
                // Each of the eight listed inbound values is turned back into the same value by
                // ToInboundMessageStatus in ModelExtensions.
                case InboundMessageStatus.Received:
                    return MessageStatus.Inbound_Received;
                case InboundMessageStatus.Unacknowledged:
                    return MessageStatus.Inbound_Unacknowledged;
                case InboundMessageStatus.Unpublished:
                    return MessageStatus.Inbound_Unpublished;
                case InboundMessageStatus.Published:
                    return MessageStatus.Inbound_Published;
                case InboundMessageStatus.Retrieved:
                    return MessageStatus.Inbound_Retrieved;
                // Failed, Expired and Removed exist in both directions. The enum type of item, not
                // the member name, decides between the Inbound_ and Outbound_ results.
                case InboundMessageStatus.Failed:
                    return MessageStatus.Inbound_Failed;
                case InboundMessageStatus.Expired:
                    return MessageStatus.Inbound_Expired;
                case InboundMessageStatus.Removed:
                    return MessageStatus.Inbound_Removed;
                // Unlisted inbound values fall back to None, so a new enum member silently maps
                // to None until added here.
                default:
                    return MessageStatus.None;
            }
        }
    }
}
