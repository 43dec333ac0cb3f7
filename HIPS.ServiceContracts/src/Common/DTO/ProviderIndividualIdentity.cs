using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO
{
    /// <summary>
    /// Identifies an individual healthcare provider.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class ProviderIndividualIdentity
    {
        /// <summary>
        /// Gets or sets the identifier of the provider.
        /// </summary>
        [DataMember]
        public ProviderIdentifier Identifier { get; set; }

        /// <summary>
        /// Gets or sets the name of the provider.
        /// </summary>
        [DataMember]
        public IndividualName Name { get; set; }
    }
}
