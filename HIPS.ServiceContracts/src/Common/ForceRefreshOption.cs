using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common
{
    /// <summary>
    /// When a participation status request checks the PCEHR system instead of using the stored status.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public enum ForceRefreshOption
    {
        /// <summary>
        /// Only the stored status is used.
        /// </summary>
        [EnumMember]
        Never,

        /// <summary>
        /// The PCEHR system is checked only when no PCEHR is recorded as advertised or disclosed.
        /// </summary>
        [EnumMember]
        PerformRefreshIfPreviouslyUnknown,

        /// <summary>
        /// The PCEHR system is always checked.
        /// </summary>
        [EnumMember]
        Always
    }
}
