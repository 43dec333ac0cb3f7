/*
 * Converts common-model status enumerations to their service-contract counterparts and builds
 * identifier URIs from primary keys. Each conversion is a switch that returns the contract's None
 * for any value without a case, so none of these conversions throws. The message-status methods
 * split the single model MessageStatus into separate outbound and inbound contract enums,
 * mirroring the mappings in DTOExtensions.
 */
using System;
using HIPS.P2P.Common;
using HIPS.P2P.Service.Contract.Common;
using Entity = HIPS.P2P.Common.Entity;

namespace HIPS.P2P.Service.Implementation.Utility
{
    internal static class ModelExtensions
    {
        /// <summary>
        /// Only OK and Warning are carried over; any other activity status is reported as
        /// None.
        /// </summary>
        internal static ResponseStatus ToResponseStatus(this ActivityStatus item)
        {
            // A ResponseStatus of None also stands for every activity outcome other than OK and
            // Warning, so callers cannot tell those outcomes apart from the result.
            switch (item)
            {
                case ActivityStatus.OK:
                    return ResponseStatus.OK;
                case ActivityStatus.Warning:
                    return ResponseStatus.Warning;
                default:
                    return ResponseStatus.None;
            }
        }

        /// <summary>
        /// Each outbound status maps to the contract status of the same name; the reverse mapping
        /// is in DTOExtensions.
        /// </summary>
        internal static OutboundMessageStatus ToOutboundMessageStatus(this MessageStatus item)
        {
            switch (item)
            {
                // Outbound_ model values keep their names without the prefix in the contract enum.
                case MessageStatus.Outbound_Undelivered:
                    return OutboundMessageStatus.Undelivered;
                case MessageStatus.Outbound_Delivered:
                    return OutboundMessageStatus.Delivered;
                case MessageStatus.Outbound_Responded:
                    return OutboundMessageStatus.Responded;
                case MessageStatus.Outbound_Acknowledged:
                    return OutboundMessageStatus.Acknowledged;
                case MessageStatus.Outbound_Failed:
                    return OutboundMessageStatus.Failed;
                case MessageStatus.Outbound_Expired:
                    return OutboundMessageStatus.Expired;
                case MessageStatus.Outbound_Removed:
                    return OutboundMessageStatus.Removed;
                case MessageStatus.Outbound_Retried:
                    return OutboundMessageStatus.Retried;
                // The two Undeliverable_ model values fold into the outbound contract enum under
                // shorter names. Undeliverable_Expired becomes UndeliveredExpired, and
                // Undeliverable_ExceededRetryCount becomes ExceedRetryCount.
                case MessageStatus.Undeliverable_Expired:
                    return OutboundMessageStatus.UndeliveredExpired;
                case MessageStatus.Undeliverable_ExceededRetryCount:
                    return OutboundMessageStatus.ExceedRetryCount;
                default:
                    // Inbound statuses passed here also land on None, so callers must choose the
                    // direction-specific method.
                    return OutboundMessageStatus.None;
            }
        }

        /// <summary>
        /// Each inbound status maps to the contract status of the same name; Inbound_Received is
        /// the state of a newly stored message.
        /// </summary>
        internal static InboundMessageStatus ToInboundMessageStatus(this MessageStatus item)
        {
            switch (item)
            {
                // These eight cases cover the Inbound_ model values, and converting one here and
                // back through DTOExtensions returns the same value.
                case MessageStatus.Inbound_Received:
                    return InboundMessageStatus.Received;
                case MessageStatus.Inbound_Unacknowledged:
                    return InboundMessageStatus.Unacknowledged;
                case MessageStatus.Inbound_Unpublished:
                    return InboundMessageStatus.Unpublished;
                case MessageStatus.Inbound_Published:
                    return InboundMessageStatus.Published;
                case MessageStatus.Inbound_Retrieved:
                    return InboundMessageStatus.Retrieved;
                case MessageStatus.Inbound_Failed:
                    return InboundMessageStatus.Failed;
                case MessageStatus.Inbound_Expired:
                    return InboundMessageStatus.Expired;
                case MessageStatus.Inbound_Removed:
                    return InboundMessageStatus.Removed;
                // Outbound statuses and any unlisted inbound ones become None.
                default:
                    return InboundMessageStatus.None;
            }
        }

        /// <summary>
        /// The contract drops the direction prefix that the model status names carry. For example,
        /// Inbound_Delivered becomes Delivered, and Outbound_Received becomes Received.
        /// </summary>
        internal static HIPS.P2P.Service.Contract.Common.TransportResponseStatus ToTransportResponseStatus(this HIPS.P2P.Common.TransportResponseStatus item)
        {
            switch (item)
            {
                case HIPS.P2P.Common.TransportResponseStatus.Inbound_Undelivered:
                    return HIPS.P2P.Service.Contract.Common.TransportResponseStatus.Undelivered;
                case HIPS.P2P.Common.TransportResponseStatus.Inbound_Delivered:
                    return HIPS.P2P.Service.Contract.Common.TransportResponseStatus.Delivered;
                case HIPS.P2P.Common.TransportResponseStatus.Inbound_Expired:
                    return HIPS.P2P.Service.Contract.Common.TransportResponseStatus.Expired;
                case HIPS.P2P.Common.TransportResponseStatus.Inbound_Aborted:
                    return HIPS.P2P.Service.Contract.Common.TransportResponseStatus.Aborted;
                case HIPS.P2P.Common.TransportResponseStatus.Outbound_Received:
                    return HIPS.P2P.Service.Contract.Common.TransportResponseStatus.Received;
                // Locally made responses (Outbound_Local) and None have no contract status.
                default:
                    return HIPS.P2P.Service.Contract.Common.TransportResponseStatus.None;
            }            
        }

        /// <summary>
        /// Class names match on both sides, so only the enum type changes.
        /// </summary>
        internal static HIPS.P2P.Service.Contract.Common.TransportResponseClass ToTransportResponseClass(this HIPS.P2P.Common.TransportResponseClass item)
        {
            switch (item)
            {
                case HIPS.P2P.Common.TransportResponseClass.Success:
                    return HIPS.P2P.Service.Contract.Common.TransportResponseClass.Success;
                case HIPS.P2P.Common.TransportResponseClass.Information:
                    return HIPS.P2P.Service.Contract.Common.TransportResponseClass.Information;
                case HIPS.P2P.Common.TransportResponseClass.Warning:
                    return HIPS.P2P.Service.Contract.Common.TransportResponseClass.Warning;
                case HIPS.P2P.Common.TransportResponseClass.Error:
                    return HIPS.P2P.Service.Contract.Common.TransportResponseClass.Error;
                // Any class without a case here gives None, including one added to the model
                // later.
                default:
                    return HIPS.P2P.Service.Contract.Common.TransportResponseClass.None;
            }
        }

        /// <summary>
        /// Builds an identifier URI from a fixed namespace, the entity type and a primary key. For
        /// example, key 42 gives the namespace, then the text form of entityType, then /42.
        /// </summary>
        internal static string ToIdentifierUri(this int primaryKey, Entity entityType)
        {
            // The namespace is fixed in code, so changing it changes every URI this method
            // produces.
            const string NAMESPACE = "http://hips.p2p.example/2014/03";
            // String.Format writes entityType through its ToString and the key in plain decimal,
            // so a negative key keeps its minus sign.
            return String.Format("{0}/{1}/{2}", NAMESPACE, entityType, primaryKey);
        }
    }
}
