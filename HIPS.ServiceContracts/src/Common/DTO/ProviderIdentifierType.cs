using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO
{
    /// <summary>
    /// A kind of provider identifier, such as HPI-I.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class ProviderIdentifierType
    {
        /// <summary>
        /// Gets or sets the code of the kind.
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the description of the kind.
        /// </summary>
        [DataMember]
        public string Description { get; set; }
    }
}
