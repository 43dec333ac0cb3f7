using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common
{
    /// <summary>
    /// Enumeration of the different access code states for a consumer's record.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public enum AccessCodeRequired
    {
        /// <summary>
        /// The access code requirement is unknown.
        /// </summary>
        [EnumMember]
        Unknown = -1,

        /// <summary>
        /// Access code is required.
        /// </summary>
        [EnumMember]
        WithCode = 0,

        /// <summary>
        /// Access code is not required.
        /// </summary>
        [EnumMember]
        WithoutCode = 1,

        /// <summary>
        /// Access is granted.
        /// </summary>
        [EnumMember]
        AccessGranted = 2
    }
}
