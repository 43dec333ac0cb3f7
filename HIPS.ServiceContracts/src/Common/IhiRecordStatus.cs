using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common
{
    /// <summary>
    /// The record status of an IHI.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public enum IhiRecordStatus
    {
        /// <summary>
        /// No record status given.
        /// </summary>
        [EnumMember]
        None,

        [EnumMember]
        Verified,

        [EnumMember]
        Unverified,

        [EnumMember]
        Provisional,

        [EnumMember]
        Unknown
    }
}
