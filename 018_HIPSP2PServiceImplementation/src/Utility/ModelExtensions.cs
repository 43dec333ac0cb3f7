using System;
using HIPS.P2P.Common;
using HIPS.P2P.Service.Contract.Common;

namespace HIPS.P2P.Service.Implementation.Utility
{
    /// <summary>
    /// Converts internal model enums into the public contract enums returned to callers.
    /// </summary>
    internal static class ModelExtensions
    {
        /// <summary>
        /// Only Success and Failure are carried over; any other activity status is reported as
        /// Unset.
        /// </summary>
        internal static ResponseStatus ToResponseStatus(this ActivityStatus item)
        {
            switch (item)
            {
                case ActivityStatus.Success:
                    return ResponseStatus.Success;
                case ActivityStatus.Failure:
                    return ResponseStatus.Failure;
                default:
                    return ResponseStatus.Unset;
            }
        }

        /// <summary>
        /// Handles two finalisation rejection states that the reverse mapping in DTOExtensions does
        /// not, so a round trip of those values ends at Unset.
        /// </summary>
        internal static OutboundMessageStatus ToOutboundMessageStatus(this MessageStatus item)
        {
            switch (item)
            {
                // Case order does not matter here; each MessageStatus maps to at most one outbound
                // value.
                case MessageStatus.OutboundMessageSent:
                    return OutboundMessageStatus.Processed;
                case MessageStatus.OutboundMessageRequestFailure:
                    return OutboundMessageStatus.RequestFailure;
                case MessageStatus.OutboundMessageRequestFatalFailure:
                    return OutboundMessageStatus.RequestFatalFailure;
                case MessageStatus.OutboundPartialResponseSent:
                    return OutboundMessageStatus.PartiallyProcessed;
                case MessageStatus.OutboundBatchValidationFailure:
                    return OutboundMessageStatus.BatchValidationFailure;
                case MessageStatus.OutboundNewMessageReceived:
                    return OutboundMessageStatus.New;
                case MessageStatus.OutboundBatchRequestFailure:
                    return OutboundMessageStatus.BatchRequestFailure;
                case MessageStatus.OutboundBatchRequestFatalFailure:
                    return OutboundMessageStatus.BatchRequestFatalFailure;
                case MessageStatus.OutboundFinalisationRejectionReceived:
                    return OutboundMessageStatus.FinalisationRejectionReceived;
                case MessageStatus.OutboundFinalisationRejectionExportStarted:
                    return OutboundMessageStatus.FinalisationRejectionExportStarted;
                default:
                    // Inbound statuses passed here also land on Unset, so callers must choose the
                    // direction-specific method.
                    return OutboundMessageStatus.Unset;
            }
        }

        /// <summary>
        /// NewMessageReceived is the inbound "new" state; there is no InboundNewMessageReceived
        /// member handled here.
        /// </summary>
        internal static InboundMessageStatus ToInboundMessageStatus(this MessageStatus item)
        {
            switch (item)
            {
                case MessageStatus.InboundMessageSent:
                    return InboundMessageStatus.Processed;
                case MessageStatus.InboundMessageRequestFailure:
                    return InboundMessageStatus.RequestFailure;
                case MessageStatus.InboundMessageRequestFatalFailure:
                    return InboundMessageStatus.RequestFatalFailure;
                case MessageStatus.InboundPartialResponseSent:
                    return InboundMessageStatus.PartiallyProcessed;
                case MessageStatus.InboundBatchValidationFailure:
                    return InboundMessageStatus.BatchValidationFailure;
                case MessageStatus.NewMessageReceived:
                    return InboundMessageStatus.New;
                case MessageStatus.InboundBatchRequestFailure:
                    return InboundMessageStatus.BatchRequestFailure;
                case MessageStatus.InboundBatchRequestFatalFailure:
                    return InboundMessageStatus.BatchRequestFatalFailure;
                // Outbound statuses and any unlisted inbound ones become Unset.
                default:
                    return InboundMessageStatus.Unset;
            }
        }

        /// <summary>
        /// Both enums share the name TransportResponseStatus, so each side is fully qualified to
        /// pick the right namespace.
        /// </summary>
        internal static HIPS.P2P.Service.Contract.Common.TransportResponseStatus ToTransportResponseStatus(this HIPS.P2P.Common.TransportResponseStatus item)
        {
            switch (item)
            {
                case HIPS.P2P.Common.TransportResponseStatus.SB:
                    return HIPS.P2P.Service.Contract.Common.TransportResponseStatus.SB;
                case HIPS.P2P.Common.TransportResponseStatus.TF:
                    return HIPS.P2P.Service.Contract.Common.TransportResponseStatus.TF;
                case HIPS.P2P.Common.TransportResponseStatus.AE:
                    return HIPS.P2P.Service.Contract.Common.TransportResponseStatus.AE;
                case HIPS.P2P.Common.TransportResponseStatus.Fatal:
                    return HIPS.P2P.Service.Contract.Common.TransportResponseStatus.Fatal;
                // Values outside SB, TF, AE and Fatal become Unset.
                default:
                    return HIPS.P2P.Service.Contract.Common.TransportResponseStatus.Unset;
            }            
        }

        /// <summary>
        /// Same fully qualified name clash as above, for TransportResponseClass.
        /// </summary>
        internal static HIPS.P2P.Service.Contract.Common.TransportResponseClass ToTransportResponseClass(this HIPS.P2P.Common.TransportResponseClass item)
        {
            switch (item)
            {
                case HIPS.P2P.Common.TransportResponseClass.Processed:
                    return HIPS.P2P.Service.Contract.Common.TransportResponseClass.Processed;
                case HIPS.P2P.Common.TransportResponseClass.PartiallyProcessed:
                    return HIPS.P2P.Service.Contract.Common.TransportResponseClass.PartiallyProcessed;
                case HIPS.P2P.Common.TransportResponseClass.RequestFailure:
                    return HIPS.P2P.Service.Contract.Common.TransportResponseClass.RequestFailure;
                case HIPS.P2P.Common.TransportResponseClass.FatalFailure:
                    return HIPS.P2P.Service.Contract.Common.TransportResponseClass.FatalFailure;
                default:
                    return HIPS.P2P.Service.Contract.Common.TransportResponseClass.Unset;
            }
        }

        internal static string ToIdentifierUri(this int primaryKey, Entity entityType)
        {
            const string NAMESPACE = "http://hips.p2p.example/2014/03";
            // The enum formats by its member name, so renaming an Entity member changes every
            // identifier produced.
            return String.Format("{0}/{1}/{2}", NAMESPACE, entityType, primaryKey);
        }
    }
}
