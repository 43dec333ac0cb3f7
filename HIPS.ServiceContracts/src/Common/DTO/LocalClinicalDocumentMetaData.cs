using System;
using System.Runtime.Serialization;
using HIPS.PcehrSchemas;

namespace HIPS.ServiceContracts.Common.DTO
{
    /// <summary>
    /// A document that this organisation uploaded to the PCEHR, as kept locally: its identifiers,
    /// the episode it is about, its responsible provider and where it stands.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class LocalClinicalDocumentMetaData
    {
        /// <summary>
        /// Gets or sets the source system's identifier of the document set.
        /// </summary>
        [DataMember]
        public string SourceSystemSetId { get; set; }

        /// <summary>
        /// Gets or sets the source system's identifier of the document.
        /// </summary>
        [DataMember]
        public string SourceSystemDocumentId { get; set; }

        /// <summary>
        /// Gets or sets where the document stands: uploaded, removed, or an operation pending or
        /// failed.
        /// </summary>
        [DataMember]
        public LocalDocumentStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the description of the document type.
        /// </summary>
        [DataMember]
        public string DocumentType { get; set; }

        /// <summary>
        /// Gets or sets the code of the document type.
        /// </summary>
        [DataMember]
        public string DocumentTypeCode { get; set; }

        /// <summary>
        /// Gets or sets the admission date of the episode.
        /// </summary>
        [DataMember]
        public DateTime AdmissionDate { get; set; }

        /// <summary>
        /// Gets or sets the discharge date of the episode, if discharged.
        /// </summary>
        [DataMember]
        public DateTime? DischargeDate { get; set; }

        /// <summary>
        /// Gets or sets the reason for the admission.
        /// </summary>
        [DataMember]
        public string AdmissionReason { get; set; }

        /// <summary>
        /// Gets or sets the title of the responsible provider.
        /// </summary>
        [DataMember]
        public string ResponsibleProviderTitle { get; set; }

        /// <summary>
        /// Gets or sets the given names of the responsible provider.
        /// </summary>
        [DataMember]
        public string ResponsibleProviderGivenNames { get; set; }

        /// <summary>
        /// Gets or sets the family name of the responsible provider.
        /// </summary>
        [DataMember]
        public string ResponsibleProviderFamilyName { get; set; }

        /// <summary>
        /// Gets or sets the name suffix of the responsible provider.
        /// </summary>
        [DataMember]
        public string ResponsibleProviderSuffix { get; set; }

        /// <summary>
        /// Gets or sets when the document was uploaded.
        /// </summary>
        [DataMember]
        public DateTime? UploadedDate { get; set; }

        /// <summary>
        /// Gets or sets when the document was superseded by a later version.
        /// </summary>
        [DataMember]
        public DateTime? SupersededDate { get; set; }
    }
}
