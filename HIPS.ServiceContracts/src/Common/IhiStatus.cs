/*
 * Lists the statuses an IHI can have for service callers; each member is marked EnumMember, so the
 * data contract serializer writes it by name, and None comes first, so it is the default value.
 */
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common
{
    /// <summary>
    /// The status of an IHI.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public enum IhiStatus
    {
        /// <summary>
        /// No status given.
        /// </summary>
        [EnumMember]
        None,

        /// <summary>
        /// Members take their numbers from their position, so inserting one shifts the values of
        /// the members after it, although the wire carries names.
        /// </summary>
        [EnumMember]
        Active,

        [EnumMember]
        Deceased,

        [EnumMember]
        Retired,

        [EnumMember]
        Expired,

        [EnumMember]
        Resolved,

        [EnumMember]
        Unknown,

        [EnumMember]
        DuplicateIhi,

        [EnumMember]
        DuplicatePatient,

        [EnumMember]
        MergeConflict,

        [EnumMember]
        ServiceUnavailable,

        [EnumMember]
        MedicareDvaChangeMismatch,

        [EnumMember]
        DemographicMismatch
    }
}
