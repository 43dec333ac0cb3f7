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
        /// The HI Service deactivated the HPI-I.
        /// </summary>
        [EnumMember]
        Deactivated,

        /// <summary>
        /// The HI Service retired the HPI-I.
        /// </summary>
        [EnumMember]
        Retired,

        /// <summary>
        /// The status is not known.
        /// </summary>
        [EnumMember]
        Unknown
    }
}
