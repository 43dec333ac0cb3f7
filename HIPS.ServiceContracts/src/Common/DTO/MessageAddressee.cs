using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO
{
    /// <summary>
    /// The sender or recipient of a clinical document: an organisation and, optionally, an individual in it.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class MessageAddressee
    {
        /// <summary>
        /// Gets or sets the organisation.
        /// </summary>
        [DataMember]
        public ProviderOrganisationIdentity Organisation { get; set; }

        /// <summary>
        /// Gets or sets the individual; null when the document is addressed to the organisation only.
        /// </summary>
        [DataMember]
        public ProviderIndividualIdentity Individual { get; set; }
    }
}
