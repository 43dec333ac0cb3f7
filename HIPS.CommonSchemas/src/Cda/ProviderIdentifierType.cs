using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// The type of a provider identifier, by its code and description.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ProviderIdentifierType
    {
        /// <summary>
        /// Gets or sets the code of the type.
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the description of the type.
        /// </summary>
        [DataMember]
        public string Description { get; set; }
    }
}
