using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.Pcehr
{
    /// <summary>
    /// A healthcare provider as a PCEHR view shows it: the organisation and the individual with
    /// their identifiers and role.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ParticipantView
    {
        /// <summary>
        /// Gets or sets the name of the organisation.
        /// </summary>
        [DataMember]
        public string HealthcareProviderOrganisationName { get; set; }

        /// <summary>
        /// Gets or sets the identifier (HPI-O) of the organisation.
        /// </summary>
        [DataMember]
        public string HealthcareProviderOrganisationIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the family name of the provider.
        /// </summary>
        [DataMember]
        public string HealthcareProviderFamilyName { get; set; }

        /// <summary>
        /// Gets or sets the given name of the provider.
        /// </summary>
        [DataMember]
        public string HealthcareProviderGivenName { get; set; }

        /// <summary>
        /// Gets or sets the identifier (HPI-I) of the provider.
        /// </summary>
        [DataMember]
        public string HealthcareProviderIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the role of the provider.
        /// </summary>
        [DataMember]
        public string HealthcareProviderRole { get; set; }
    }
}
