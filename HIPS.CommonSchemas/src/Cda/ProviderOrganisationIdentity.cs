using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// A healthcare provider organisation, by its HPI-O and name.
    /// </summary>
    [Serializable]
    [DataContract]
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
