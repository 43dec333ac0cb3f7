using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO
{
    /// <summary>
    /// Identifies a healthcare provider organisation.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class ProviderOrganisationIdentity
    {
        /// <summary>
        /// Gets or sets the HPI-O of the organisation.
        /// </summary>
        [DataMember]
        public string HpiO { get; set; }

        /// <summary>
        /// Gets or sets the name of the organisation.
        /// </summary>
        [DataMember]
        public string Name { get; set; }
    }
}
