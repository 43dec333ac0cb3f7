using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// A coded value in a CDA document: a code in a code system with its display name.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CdaCode
    {
        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the OID of the code system.
        /// </summary>
        [DataMember]
        public string CodeSystem { get; set; }

        /// <summary>
        /// Gets or sets the name of the code system.
        /// </summary>
        [DataMember]
        public string CodeSystemName { get; set; }

        /// <summary>
        /// Gets or sets the display name of the code.
        /// </summary>
        [DataMember]
        public string DisplayName { get; set; }
    }
}
