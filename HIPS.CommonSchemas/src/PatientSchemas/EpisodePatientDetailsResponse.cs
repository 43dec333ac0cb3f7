using System;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;

namespace HIPS.PatientSchemas
{
    /// <summary>
    /// The answer to a request for the details of an episode and its patient: the outcome and the
    /// details.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EpisodePatientDetailsResponse
    {
        /// <summary>
        /// Gets or sets the outcome of the request.
        /// </summary>
        [DataMember]
        public HipsResponse HipsResponse { get; set; }

        /// <summary>
        /// Gets or sets the medical record number at the hospital.
        /// </summary>
        [DataMember]
        public string Mrn { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        [DataMember]
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the given names.
        /// </summary>
        [DataMember]
        public string GivenNames { get; set; }

        /// <summary>
        /// Gets or sets the family name.
        /// </summary>
        [DataMember]
        public string FamilyName { get; set; }

        /// <summary>
        /// Gets or sets the name suffix.
        /// </summary>
        [DataMember]
        public string Suffix { get; set; }

        /// <summary>
        /// Gets or sets the date of birth.
        /// </summary>
        [DataMember]
        public DateTime DateOfBirth { get; set; }

        /// <summary>
        /// Gets or sets the sex as the hospital holds it.
        /// </summary>
        [DataMember]
        public SexEnumerator CurrentSex { get; set; }

        /// <summary>
        /// Gets or sets the Medicare card number.
        /// </summary>
        [DataMember]
        public string MedicareNumber { get; set; }

        /// <summary>
        /// Gets or sets the individual reference number on the Medicare card.
        /// </summary>
        [DataMember]
        public string MedicareIrn { get; set; }

        /// <summary>
        /// Gets or sets the DVA file number.
        /// </summary>
        [DataMember]
        public string DvaNumber { get; set; }

        /// <summary>
        /// Gets or sets the IHI.
        /// </summary>
        [DataMember]
        public string Ihi { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the episode in the source system.
        /// </summary>
        [DataMember]
        public string SourceSystemEpisodeId { get; set; }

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
        /// Gets or sets when the patient was discharged; null while the patient is in hospital.
        /// </summary>
        [DataMember]
        public DateTime? DischargeDate { get; set; }

        /// <summary>
        /// Gets or sets whether the patient withdrew consent to upload documents of the episode.
        /// </summary>
        [DataMember]
        public bool ConsentWithdrawn { get; set; }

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
    }
}
