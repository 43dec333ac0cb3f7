using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.UserIdentity
{
    /// <summary>
    /// A user acting as the responsible officer, identified by an identifier and a ready-made
    /// name.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class ResponsibleUser : UserBase
    {
        /// <summary>
        /// Gets or sets the identifier of the user.
        /// </summary>
        [DataMember]
        public string Identifier { get; set; }

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        [DataMember]
        public string Name { get; set; }
    }
}
