using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Hpii.DTO
{
    /// <summary>
    /// The identifiers one hospital's systems use for a provider in the local register.
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips/2014/03/hpii")]
    public class LocalProviderIdentifier
    {
        /// <summary>
        /// Gets or sets the code the register gives the provider.
        /// </summary>
        [DataMember]
        public string LocalProviderCode { get; set; }

        /// <summary>
        /// Gets or sets the hospital code.
        /// </summary>
        [DataMember]
        public string HospitalCode { get; set; }

        /// <summary>
        /// Gets or sets the code system of the hospital code.
        /// </summary>
        [DataMember]
        public string HospitalCodeSystem { get; set; }

        /// <summary>
        /// Gets or sets the provider's identifier in the patient administration system.
        /// </summary>
        [DataMember]
        public string PasProviderIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the provider's identifier in the clinical information system.
        /// </summary>
        [DataMember]
        public string CisProviderIdentifier { get; set; }
    }
}
