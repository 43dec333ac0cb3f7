using HIPS.P2P.Common;
using HIPS.P2P.Service.Contract.Common;

namespace HIPS.P2P.Service.Implementation.Utility
{
    /// <summary>
    /// Converts the public contract status enums into the internal MessageStatus, the reverse of
    /// the mappings in ModelExtensions.
    /// </summary>
    internal static class DTOExtensions
    {
        /// <summary>
        /// Any outbound value not listed, including finalisation rejection states, becomes
        /// MessageStatus.Unset rather than throwing.
        /// </summary>
        internal static MessageStatus ToMessageStatus(this OutboundMessageStatus item)
        {
            switch (item)
            {
                case OutboundMessageStatus.New:
                    return MessageStatus.OutboundNewMessageReceived;
                case OutboundMessageStatus.Processed:
                    return MessageStatus.OutboundMessageSent;
                case OutboundMessageStatus.PartiallyProcessed:
                    return MessageStatus.OutboundPartialResponseSent;
                case OutboundMessageStatus.RequestFailure:
                    return MessageStatus.OutboundMessageRequestFailure;
                case OutboundMessageStatus.RequestFatalFailure:
                    return MessageStatus.OutboundMessageRequestFatalFailure;
                case OutboundMessageStatus.BatchValidationFailure:
                    return MessageStatus.OutboundBatchValidationFailure;
                case OutboundMessageStatus.BatchRequestFailure:
                    return MessageStatus.OutboundBatchRequestFailure;
                case OutboundMessageStatus.BatchRequestFatalFailure:
                    return MessageStatus.OutboundBatchRequestFatalFailure;
                default:
                    return MessageStatus.Unset;
            }
        }

        /// <summary>
        /// Inbound New maps to NewMessageReceived, which carries no Inbound prefix, unlike the
        /// outbound case.
        /// </summary>
        internal static MessageStatus ToMessageStatus(this InboundMessageStatus item)
        {
            switch (item)
            {
                case InboundMessageStatus.New:
                    return MessageStatus.NewMessageReceived;
                case InboundMessageStatus.Processed:
                    return MessageStatus.InboundMessageSent;
                case InboundMessageStatus.PartiallyProcessed:
                    return MessageStatus.InboundPartialResponseSent;
                case InboundMessageStatus.RequestFailure:
                    return MessageStatus.InboundMessageRequestFailure;
                case InboundMessageStatus.RequestFatalFailure:
                    return MessageStatus.InboundMessageRequestFatalFailure;
                case InboundMessageStatus.BatchValidationFailure:
                    return MessageStatus.InboundBatchValidationFailure;
                case InboundMessageStatus.BatchRequestFailure:
                    return MessageStatus.InboundBatchRequestFailure;
                case InboundMessageStatus.BatchRequestFatalFailure:
                    return MessageStatus.InboundBatchRequestFatalFailure;
                // Unlisted inbound values fall back to Unset, so a new enum member silently maps
                // to Unset until added here.
                default:
                    return MessageStatus.Unset;
            }
        }
    }
}
