using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO
{
    /// <summary>
    /// An identifier of a healthcare provider.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class ProviderIdentifier
    {
        /// <summary>
        /// Gets or sets the kind of identifier.
        /// </summary>
        [DataMember]
        public ProviderIdentifierType Type { get; set; }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        [DataMember]
        public string Value { get; set; }
    }
}
