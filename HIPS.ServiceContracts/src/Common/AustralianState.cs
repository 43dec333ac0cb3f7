using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common
{
    /// <summary>
    /// Enumeration of the Australian states.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public enum AustralianState
    {
        /// <summary>
        /// The state is unknown or has not been specified.
        /// </summary>
        [EnumMember]
        None = 0,

        /// <summary>
        /// New South Wales
        /// </summary>
        [EnumMember]
        NSW,

        /// <summary>
        /// Victoria
        /// </summary>
        [EnumMember]
        VIC,

        /// <summary>
        /// Queensland
        /// </summary>
        [EnumMember]
        QLD,

        /// <summary>
        /// South Australia
        /// </summary>
        [EnumMember]
        SA,

        /// <summary>
        /// Western Australia
        /// </summary>
        [EnumMember]
        WA,

        /// <summary>
        /// Tasmania
        /// </summary>
        [EnumMember]
        TAS,

        /// <summary>
        /// Northern Territory
        /// </summary>
        [EnumMember]
        NT,

        /// <summary>
        /// Australian Capital Territory
        /// </summary>
        [EnumMember]
        ACT,

        /// <summary>
        /// Unknown state.
        /// </summary>
        [EnumMember]
        U
    }
}
