using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas
{
    /// <summary>
    /// A person named in a CDA document, such as its author or patient: the parts of the name and
    /// the identifiers given for the person.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Participant
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Participant"/> class with no identifiers.
        /// </summary>
        public Participant()
        {
            Identifiers = new List<EntityIdentifier>();
        }

        /// <summary>
        /// Gets or sets the family name.
        /// </summary>
        [DataMember]
        public string FamilyName { get; set; }

        /// <summary>
        /// Gets or sets the given names, in order.
        /// </summary>
        [DataMember]
        public List<string> GivenNames { get; set; }

        /// <summary>
        /// Gets or sets the titles (name prefixes).
        /// </summary>
        [DataMember]
        public List<string> Titles { get; set; }

        /// <summary>
        /// Gets or sets the name suffixes.
        /// </summary>
        [DataMember]
        public List<string> Suffixes { get; set; }

        /// <summary>
        /// Gets or sets the identifiers of the person.
        /// </summary>
        [DataMember]
        public List<EntityIdentifier> Identifiers { get; set; }
    }
}
