using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas.Enumerators;
using HIPS.PcehrDataStore.Schemas.Enumerators;

namespace HIPS.PatientSchemas
{
    /// <summary>
    /// A patient in a hospital, or recently discharged, as patient lists show it: the current
    /// episode, the patient's details, the IHI and the PCEHR participation.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(AdmittedPatient))]
    public class PatientInHospital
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
        /// Gets or sets the ward.
        /// </summary>
        [DataMember]
        public string Ward { get; set; }

        /// <summary>
        /// Gets or sets the room.
        /// </summary>
        [DataMember]
        public string Room { get; set; }

        /// <summary>
        /// Gets or sets the bed.
        /// </summary>
        [DataMember]
        public string Bed { get; set; }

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
        /// Gets or sets the date of birth.
        /// </summary>
        [DataMember]
        public DateTime DateOfBirth { get; set; }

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
        /// Gets or sets how many episodes the patient has at the hospital.
        /// </summary>
        [DataMember]
        public int EpisodeCount { get; set; }

        /// <summary>
        /// Gets or sets the code of the hospital.
        /// </summary>
        [DataMember]
        public string HospitalCode { get; set; }

        /// <summary>
        /// Gets or sets the key of the hospital.
        /// </summary>
        [DataMember]
        public int HospitalId { get; set; }

        /// <summary>
        /// Gets or sets the name of the hospital.
        /// </summary>
        [DataMember]
        public string HospitalName { get; set; }

        /// <summary>
        /// Gets or sets the medical record number at the hospital.
        /// </summary>
        [DataMember]
        public string Mrn { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the episode in the source system.
        /// </summary>
        [DataMember]
        public string SourceSystemEpisodeId { get; set; }

        /// <summary>
        /// Gets or sets the IHI.
        /// </summary>
        [DataMember]
        public string Ihi { get; set; }

        /// <summary>
        /// Gets or sets the status of the IHI.
        /// </summary>
        [DataMember]
        public IhiStatus IhiStatus { get; set; }

        /// <summary>
        /// Gets or sets the record status of the IHI.
        /// </summary>
        [DataMember]
        public IhiRecordStatus IhiRecordStatus { get; set; }

        /// <summary>
        /// Gets or sets when the IHI was last validated.
        /// </summary>
        [DataMember]
        public DateTime? IhiLastValidated { get; set; }

        /// <summary>
        /// Gets or sets the family name the IHI is registered with.
        /// </summary>
        [DataMember]
        public string RegisteredFamilyName { get; set; }

        /// <summary>
        /// Gets or sets the given name the IHI is registered with.
        /// </summary>
        [DataMember]
        public string RegisteredGivenName { get; set; }

        /// <summary>
        /// Gets or sets the sex the IHI is registered with.
        /// </summary>
        [DataMember]
        public SexEnumerator RegisteredSex { get; set; }

        /// <summary>
        /// Gets or sets whether the PCEHR system advertises a record for the patient.
        /// </summary>
        [DataMember]
        public bool? PcehrAdvertised { get; set; }

        /// <summary>
        /// Gets or sets whether the patient disclosed a PCEHR to the facility.
        /// </summary>
        [DataMember]
        public bool? PcehrDisclosed { get; set; }

        /// <summary>
        /// Gets or sets the participation status worked out from the IHI and the two flags.
        /// </summary>
        [DataMember]
        public ParticipationStatus ParticipationStatus { get; set; }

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
        /// Gets or sets whether the patient is new to the hospital.
        /// </summary>
        [DataMember]
        public bool? IsNewPatient { get; set; }

        /// <summary>
        /// Gets or sets when the patient's previous episode began.
        /// </summary>
        [DataMember]
        public DateTime? PreviousEpisode { get; set; }

        /// <summary>
        /// Gets or sets when a shared health summary was last uploaded for the patient.
        /// </summary>
        [DataMember]
        public DateTime? PreviousSharedHealthSummaryUpload { get; set; }
    }
}
