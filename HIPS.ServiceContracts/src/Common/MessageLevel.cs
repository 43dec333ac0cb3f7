using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common
{
    /// <summary>
    /// The severity of a message returned with a response or fault.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public enum MessageLevel
    {
        /// <summary>
        /// The severity is not known.
        /// </summary>
        [EnumMember]
        Undefined,

        /// <summary>
        /// For information only.
        /// </summary>
        [EnumMember]
        Information,

        /// <summary>
        /// Something the caller should look at; the operation went ahead.
        /// </summary>
        [EnumMember]
        Warning,

        /// <summary>
        /// An error.
        /// </summary>
        [EnumMember]
        Error
    }
}
