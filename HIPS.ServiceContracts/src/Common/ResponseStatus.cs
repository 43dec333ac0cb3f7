using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common
{
    /// <summary>
    /// The overall outcome of a service operation; the response messages give the details.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public enum ResponseStatus
    {
        /// <summary>
        /// The operation succeeded.
        /// </summary>
        [EnumMember]
        Success,

        /// <summary>
        /// The operation failed.
        /// </summary>
        [EnumMember]
        Fail
    }
}
