/*
 * Identifier status values as a data contract; the HPIO and HPII status checks compare stored
 * status ids against these numbers.
 */
namespace HIPS.P2P.Common
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    [DataContract(Namespace = MagicStrings.DataContractNamespace)]
    public enum ProviderIdentifierStatus
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Active = 1,
        [EnumMember]
        Deactivated = 2,
        [EnumMember]
        Retired = 3,

        // Unresolved alerts
        [EnumMember]
        UnresolvedAlert_Send = 10,
        /// <summary>
        /// HasUnresolvedAlert treats 10, 11 and 12 alike, so this resolved value still counts as an
        /// alert.
        /// </summary>
        [EnumMember]
        UnresolvedAlert_Resolved = 11,
        [EnumMember]
        UnresolvedAlert_Name = 12,
    }
}
