using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// A healthcare provider individual, by an identifier and name.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ProviderIndividualIdentity
    {
        /// <summary>
        /// Gets or sets the identifier of the provider.
        /// </summary>
        [DataMember]
        public ProviderIdentifier Identifier { get; set; }

        /// <summary>
        /// Gets or sets the name of the provider.
        /// </summary>
        [DataMember]
        public IndividualName Name { get; set; }
    }
}
