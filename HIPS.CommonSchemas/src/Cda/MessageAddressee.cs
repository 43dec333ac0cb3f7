using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// The sender or recipient of a clinical document: an organisation and, optionally, an
    /// individual in it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MessageAddressee
    {
        /// <summary>
        /// Gets or sets the organisation.
        /// </summary>
        [DataMember]
        public ProviderOrganisationIdentity Organisation { get; set; }

        /// <summary>
        /// Gets or sets the individual in the organisation; null when the document is addressed to
        /// the organisation.
        /// </summary>
        [DataMember]
        public ProviderIndividualIdentity Individual { get; set; }
    }
}
