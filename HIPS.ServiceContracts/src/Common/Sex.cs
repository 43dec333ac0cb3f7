using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common
{
    /// <summary>
    /// The sex of a person.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public enum Sex
    {
        /// <summary>
        /// No sex given.
        /// </summary>
        [EnumMember]
        Undefined,

        /// <summary>
        /// Male.
        /// </summary>
        [EnumMember]
        Male,

        /// <summary>
        /// Female.
        /// </summary>
        [EnumMember]
        Female,

        /// <summary>
        /// Intersex or indeterminate.
        /// </summary>
        [EnumMember]
        IntersexOrIndeterminate,

        /// <summary>
        /// Not stated or inadequately described.
        /// </summary>
        [EnumMember]
        NotStatedOrInadequatelyDescribed
    }
}
