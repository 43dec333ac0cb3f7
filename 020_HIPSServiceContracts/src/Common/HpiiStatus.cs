using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common
{
    /// <summary>
    /// The status of a provider's HPI-I.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public enum HpiiStatus
    {
        [EnumMember]
        Active,

        [EnumMember]
        Inactive,

        [EnumMember]
        Suspended,

        /// <summary>
        /// The status is not known.
        /// </summary>
        [EnumMember]
        Unknown
    }
}
