using System;
using System.Runtime.Serialization;

namespace HIPS.PatientSchemas
{
    /// <summary>
    /// An episode of a patient at a hospital, as the list of a patient's episodes shows it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PatientEpisode
    {
        /// <summary>
        /// Gets or sets when the patient was admitted.
        /// </summary>
        [DataMember]
        public DateTime AdmissionDate { get; set; }

        /// <summary>
        /// Gets or sets the reason for the admission.
        /// </summary>
        [DataMember]
        public string AdmissionReason { get; set; }

        /// <summary>
        /// Gets or sets whether the patient withdrew consent to upload documents of the episode.
        /// </summary>
        [DataMember]
        public bool? ConsentWithdrawn { get; set; }

        /// <summary>
        /// Gets or sets when the patient was discharged; null while the patient is in hospital.
        /// </summary>
        [DataMember]
        public DateTime? DischargeDate { get; set; }

        /// <summary>
        /// Gets or sets the medical record number at the hospital.
        /// </summary>
        [DataMember]
        public string Mrn { get; set; }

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
        /// Gets or sets the identifier of the episode in the source system.
        /// </summary>
        [DataMember]
        public string SourceSystemEpisodeId { get; set; }
    }
}
