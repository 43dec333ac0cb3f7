using System;
using System.Runtime.Serialization;
using HIPS.CommonSchemas.Cda.ParticipatingIndividual;

namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// The header details of a CDA document that HIPS creates: the episode, the people involved,
    /// the patient's address and contact details, and the status of the source document.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CdaHeaderMetadata
    {
        /// <summary>
        /// Gets or sets when the patient was admitted for the episode.
        /// </summary>
        [DataMember]
        public DateTime AdmissionDateTime { get; set; }

        /// <summary>
        /// Gets or sets when the patient was discharged.
        /// </summary>
        [DataMember]
        public DateTime DischargeDateTime { get; set; }

        /// <summary>
        /// Gets or sets when the document was created; null for now.
        /// </summary>
        [DataMember]
        public DateTime? DocumentCreationDateTime { get; set; }

        /// <summary>
        /// Gets or sets the author of the document.
        /// </summary>
        [DataMember]
        public ParticipatingProvider DocumentAuthor { get; set; }

        /// <summary>
        /// Gets or sets the provider who is legally responsible for the document.
        /// </summary>
        [DataMember]
        public ParticipatingProvider LegalAuthenticator { get; set; }

        /// <summary>
        /// Gets or sets the health professional responsible for the patient at discharge.
        /// </summary>
        [DataMember]
        public ParticipatingProvider ResponsibleHealthProfessional { get; set; }

        /// <summary>
        /// Gets or sets how the patient left the hospital.
        /// </summary>
        [DataMember]
        public ModeOfSeparation ModeOfSeparation { get; set; }

        /// <summary>
        /// Gets or sets the patient's address.
        /// </summary>
        [DataMember]
        public Address PatientAddress { get; set; }

        /// <summary>
        /// Gets or sets the patient's contact details; when null the patient's first stored contact
        /// is used.
        /// </summary>
        [DataMember]
        public ElectronicCommunicationDetail PatientContactDetails { get; set; }

        /// <summary>
        /// Gets or sets whether the source document is final.
        /// </summary>
        [DataMember]
        public SourceDocumentStatus SourceDocumentStatus { get; set; }
    }
}
