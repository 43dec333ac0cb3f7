using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common
{
    /// <summary>
    /// Indicates the purpose for using a particular address.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public enum AddressPurpose
    {
        /// <summary>
        /// No address information is available.
        /// </summary>
        [EnumMember]
        None = 0,

        /// <summary>
        /// The address should be used for business purposes or as a record of that person's occupation.
        /// </summary>
        [EnumMember]
        Business = 1, 

        /// <summary>
        /// The address should be used to send mail to the person.
        /// </summary>
        [EnumMember]
        Mailing = 2,

        /// <summary>
        /// The address is a temporary address that should be used for the immediate future.
        /// </summary>
        [EnumMember]
        Temporary = 3,

        /// <summary>
        /// The address is a residential address.
        /// </summary>
        [EnumMember]
        Residential = 4,

        /// <summary>
        /// Unknown reason
        /// </summary>
        [EnumMember]
        Unknown = 9
    }
}
