using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common
{
    /// <summary>
    /// Indicates the preferred communications medium for a person.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public enum ElectronicCommunicationMedium
    { 
        /// <summary>
        /// No preferred communication medium is available.
        /// </summary>
        [EnumMember]
        None = 0,

        /// <summary>
        /// Communications should be via a fixed telephone.
        /// </summary>
        [EnumMember]
        FixedTelephone,

        /// <summary>
        /// Communications should be via the mobile telephone service.
        /// </summary>
        [EnumMember]
        Mobile,

        /// <summary>
        /// Communications should be via the facsimile service.
        /// </summary>
        [EnumMember]
        Fax,

        /// <summary>
        /// Communications should be via the ordinary pager network.
        /// </summary>
        [EnumMember]
        Pager,

        /// <summary>
        /// Communications should be via electronic messaging.
        /// </summary>
        [EnumMember]
        Email,

        /// <summary>
        /// Communications should be via the HTTP access scheme.
        /// </summary>
        [EnumMember]
        URL
    }
}
