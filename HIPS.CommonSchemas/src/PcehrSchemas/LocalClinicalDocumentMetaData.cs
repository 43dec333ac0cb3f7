using System;
using System.Runtime.Serialization;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// One version of a clinical document uploaded to the PCEHR from here, as listed to the callers
    /// of the service.
    /// </summary>
    [Serializable]
    [DataContract]
    public class LocalClinicalDocumentMetaData
    {
        /// <summary>
        /// Gets or sets the identifier the source system gave the document set; versions of one document share it.
        /// </summary>
        [DataMember]
        public string SourceSystemSetId { get; set; }

        /// <summary>
        /// Gets or sets the identifier the source system gave this version.
        /// </summary>
        [DataMember]
        public string SourceSystemDocumentId { get; set; }

        /// <summary>
        /// Gets or sets the state of this version, from its queued upload or removal and its stored status.
        /// </summary>
        [DataMember]
        public LocalDocumentStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the description of the kind of document.
        /// </summary>
        [DataMember]
        public string DocumentType { get; set; }

        /// <summary>
        /// Gets or sets the code of the kind of document.
        /// </summary>
        [DataMember]
        public string DocumentTypeCode { get; set; }

        /// <summary>
        /// Gets or sets when the patient was admitted for the episode the document belongs to.
        /// </summary>
        [DataMember]
        public DateTime AdmissionDate { get; set; }

        /// <summary>
        /// Gets or sets when the patient was discharged; null while the episode is open.
        /// </summary>
        [DataMember]
        public DateTime? DischargeDate { get; set; }

        /// <summary>
        /// Gets or sets the reason for the admission.
        /// </summary>
        [DataMember]
        public string AdmissionReason { get; set; }

        /// <summary>
        /// Gets or sets the title of the provider responsible for the episode.
        /// </summary>
        [DataMember]
        public string ResponsibleProviderTitle { get; set; }

        /// <summary>
        /// Gets or sets the given names of the provider responsible for the episode.
        /// </summary>
        [DataMember]
        public string ResponsibleProviderGivenNames { get; set; }

        /// <summary>
        /// Gets or sets the family name of the provider responsible for the episode.
        /// </summary>
        [DataMember]
        public string ResponsibleProviderFamilyName { get; set; }

        /// <summary>
        /// Gets or sets the name suffix of the provider responsible for the episode.
        /// </summary>
        [DataMember]
        public string ResponsibleProviderSuffix { get; set; }

        /// <summary>
        /// Gets or sets when this version was uploaded; null until then.
        /// </summary>
        [DataMember]
        public DateTime? UploadedDate { get; set; }

        /// <summary>
        /// Gets or sets when a later version replaced this one; null while it is current.
        /// </summary>
        [DataMember]
        public DateTime? SupersededDate { get; set; }
    }
}
