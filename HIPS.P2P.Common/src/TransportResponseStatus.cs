/*
 * Gives transport response statuses grouped by direction, with inbound values from 1 to 4.
 */
namespace HIPS.P2P.Common
{
    using System.Runtime.Serialization;

    public enum TransportResponseStatus
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Inbound_Undelivered = 1,
        [EnumMember]
        Inbound_Delivered = 2,
        [EnumMember]
        Inbound_Expired = 3,
        [EnumMember]
        Inbound_Aborted = 4,
        /// <summary>
        /// Outbound statuses start at 20, separate from the inbound band.
        /// </summary>
        [EnumMember]
        Outbound_Received = 20,
        [EnumMember]
        Outbound_Local = 21
    }
}
