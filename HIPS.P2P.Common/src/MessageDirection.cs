/*
 * Gives a message's direction, Inbound or Outbound, with None as the zero value.
 */
namespace HIPS.P2P.Common
{
    using System.Runtime.Serialization;

    public enum MessageDirection
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Inbound = 1,
        [EnumMember]
        Outbound = 2
    }
}
