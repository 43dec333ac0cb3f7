using System;
using System.Runtime.Serialization;
using HIPS.CommonSchemas.Cda.ParticipatingIndividual;

namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// The main content read from a CDA document: its author, type and patient.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CdaDocumentContent
    {
        /// <summary>
        /// Gets or sets the author of the document.
        /// </summary>
        [DataMember]
        public ParticipatingProvider Author { get; set; }

        /// <summary>
        /// Gets or sets the type of the document.
        /// </summary>
        [DataMember]
        public CdaCode DocumentType { get; set; }

        /// <summary>
        /// Gets or sets the patient the document is about.
        /// </summary>
        [DataMember]
        public ParticipatingConsumer Patient { get; set; }
    }
}
