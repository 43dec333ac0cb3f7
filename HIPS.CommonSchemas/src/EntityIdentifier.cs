using System;
using System.Runtime.Serialization;
using HIPS.CommonSchemas.Cda;

namespace HIPS.CommonSchemas
{
    /// <summary>
    /// An identifier of a person or organisation as a CDA document gives it (an entity identifier),
    /// together with its qualified form.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EntityIdentifier
    {
        /// <summary>
        /// Gets or sets the root: an OID, which for a healthcare identifier includes the identifier
        /// itself.
        /// </summary>
        [DataMember]
        public string Root { get; set; }

        /// <summary>
        /// Gets or sets the extension: the identifier within the root, when the root does not hold
        /// it.
        /// </summary>
        [DataMember]
        public string Extension { get; set; }

        /// <summary>
        /// Gets or sets the name of the authority that assigned the identifier, such as IHI, HPI-I
        /// or HPI-O.
        /// </summary>
        [DataMember]
        public string AssigningAuthorityName { get; set; }

        /// <summary>
        /// Gets or sets the code of the identifier's type, such as MR for a medical record number.
        /// </summary>
        [DataMember]
        public CdaCode Code { get; set; }

        /// <summary>
        /// Gets or sets the identifier as a URI: the qualifier of its kind followed by its value.
        /// </summary>
        [DataMember]
        public Uri QualifiedIdentifier { get; set; }
    }
}
