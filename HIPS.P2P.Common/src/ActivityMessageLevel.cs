/*
 * Ranks message severity from None to Error as a data contract enum; GetMostCriticalLevel picks
 * the worst level present.
 */
namespace HIPS.P2P.Common
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    [DataContract(Namespace = MagicStrings.DataContractNamespace)]
    public enum ActivityMessageLevel
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Information = 1,
        [EnumMember]
        Warning = 2,
        [EnumMember]
        Error = 3
    }
}
