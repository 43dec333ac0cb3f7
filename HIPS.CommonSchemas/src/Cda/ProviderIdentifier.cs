using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// An identifier of a healthcare provider individual, such as an HPI-I or a local identifier,
    /// with its type.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ProviderIdentifier
    {
        /// <summary>
        /// Gets or sets the type of the identifier.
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
