using HIPS.ServiceContracts.Common.DTO.ParticipatingIndividual;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO
{
    /// <summary>
    /// The main content read from a CDA document: its author, type and patient.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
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
