/*
 * Lists transport response classes from Success to Error, with None as the zero value.
 */
namespace HIPS.P2P.Common
{
    using System.Runtime.Serialization;

    public enum TransportResponseClass
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Success = 1,
        [EnumMember]
        Information = 2,
        [EnumMember]
        Warning = 3,
        [EnumMember]
        Error = 4
    }
}
