using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.Cda.ParticipatingIndividual
{
    /// <summary>
    /// A healthcare provider who takes part in a CDA document, such as its author, with the
    /// organisation that employs the provider.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ParticipatingProvider
    {
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        [DataMember]
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the given names, separated by spaces.
        /// </summary>
        [DataMember]
        public string GivenNames { get; set; }

        /// <summary>
        /// Gets or sets the family name.
        /// </summary>
        [DataMember]
        public string FamilyName { get; set; }

        /// <summary>
        /// Gets or sets the name suffix.
        /// </summary>
        [DataMember]
        public string Suffix { get; set; }

        /// <summary>
        /// Gets or sets the local identifier of the provider.
        /// </summary>
        [DataMember]
        public string LocalIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the HPI-I of the provider.
        /// </summary>
        [DataMember]
        public string Hpii { get; set; }

        /// <summary>
        /// Gets or sets the name of the organisation that employs the provider.
        /// </summary>
        [DataMember]
        public string EmployerName { get; set; }

        /// <summary>
        /// Gets or sets the HPI-O of the organisation that employs the provider.
        /// </summary>
        [DataMember]
        public string EmployerHpio { get; set; }
    }
}
