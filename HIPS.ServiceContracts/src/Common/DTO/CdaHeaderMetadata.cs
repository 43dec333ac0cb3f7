using HIPS.ServiceContracts.Common.DTO.ParticipatingIndividual;
using System;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO
{
    /// <summary>
    /// The header details of a CDA document that HIPS creates: the episode, the people involved and the
    /// status of the source document.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class CdaHeaderMetadata
    {
        /// <summary>
        /// Gets or sets when the patient was admitted.
        /// </summary>
        [DataMember]
        public DateTime AdmissionDateTime { get; set; }

        /// <summary>
        /// Gets or sets when the patient was discharged.
        /// </summary>
        [DataMember]
        public DateTime DischargeDateTime { get; set; }

        /// <summary>
        /// Gets or sets when the source document was created; null for now.
        /// </summary>
        [DataMember]
        public DateTime? DocumentCreationDateTime { get; set; }

        /// <summary>
        /// Gets or sets the author of the document.
        /// </summary>
        [DataMember]
        public ParticipatingProvider DocumentAuthor { get; set; }

        /// <summary>
        /// Gets or sets the provider who authenticated the document.
        /// </summary>
        [DataMember]
        public ParticipatingProvider LegalAuthenticator { get; set; }

        /// <summary>
        /// Gets or sets the provider responsible for the patient during the episode.
        /// </summary>
        [DataMember]
        public ParticipatingProvider ResponsibleHealthProfessional { get; set; }

        /// <summary>
        /// Gets or sets how the episode ended.
        /// </summary>
        [DataMember]
        public ModeOfSeparation ModeOfSeparation { get; set; }

        /// <summary>
        /// Gets or sets the patient's address.
        /// </summary>
        [DataMember]
        public Address PatientAddress { get; set; }

        /// <summary>
        /// Gets or sets whether the source document is final or preliminary.
        /// </summary>
        [DataMember]
        public SourceDocumentStatus SourceDocumentStatus { get; set; }
    }
}
