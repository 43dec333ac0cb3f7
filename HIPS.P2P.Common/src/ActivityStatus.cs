/*
 * Gives the overall outcome of an activity as a data contract enum; ToActivityStatus derives it
 * from a message level and never returns None.
 */
namespace HIPS.P2P.Common
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    [DataContract(Namespace = MagicStrings.DataContractNamespace)]
    public enum ActivityStatus
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        OK = 1,
        [EnumMember]
        Warning = 2,
        [EnumMember]
        Error = 3
    }
}
