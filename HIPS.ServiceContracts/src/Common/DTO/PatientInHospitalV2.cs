using System;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO
{
    /// <summary>
    /// A patient at a hospital with the details of the current episode and the patient's IHI and PCEHR
    /// participation.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class PatientInHospitalV2
    {
        /// <summary>
        /// Gets or sets the admission date.
        /// </summary>
        [DataMember]
        public DateTime AdmissionDate { get; set; }

        /// <summary>
        /// Gets or sets the admission reason.
        /// </summary>
        [DataMember]
        public string AdmissionReason { get; set; }

        /// <summary>
        /// Gets or sets the bed.
        /// </summary>
        [DataMember]
        public string Bed { get; set; }

        /// <summary>
        /// Gets or sets the consent withdrawn.
        /// </summary>
        [DataMember]
        public bool? ConsentWithdrawn { get; set; }

        /// <summary>
        /// Gets or sets the date of birth.
        /// </summary>
        [DataMember]
        public DateTime DateOfBirth { get; set; }

        /// <summary>
        /// Gets or sets the discharge date.
        /// </summary>
        [DataMember]
        public DateTime? DischargeDate { get; set; }

        /// <summary>
        /// Gets or sets the dva number.
        /// </summary>
        [DataMember]
        public string DvaNumber { get; set; }

        /// <summary>
        /// Gets or sets the episode count.
        /// </summary>
        [DataMember]
        public int EpisodeCount { get; set; }

        /// <summary>
        /// Gets or sets the family name.
        /// </summary>
        [DataMember]
        public string FamilyName { get; set; }

        /// <summary>
        /// Gets or sets the given names.
        /// </summary>
        [DataMember]
        public string GivenNames { get; set; }

        /// <summary>
        /// Gets or sets the hospital code.
        /// </summary>
        [DataMember]
        public string HospitalCode { get; set; }

        /// <summary>
        /// Gets or sets the hospital id.
        /// </summary>
        [DataMember]
        public int HospitalId { get; set; }

        /// <summary>
        /// Gets or sets the hospital name.
        /// </summary>
        [DataMember]
        public string HospitalName { get; set; }

        /// <summary>
        /// Gets or sets the ihi.
        /// </summary>
        [DataMember]
        public string Ihi { get; set; }

        /// <summary>
        /// Gets or sets the ihi last validated.
        /// </summary>
        [DataMember]
        public DateTime? IhiLastValidated { get; set; }

        /// <summary>
        /// Gets or sets the medicare irn.
        /// </summary>
        [DataMember]
        public string MedicareIrn { get; set; }

        /// <summary>
        /// Gets or sets the medicare number.
        /// </summary>
        [DataMember]
        public string MedicareNumber { get; set; }

        /// <summary>
        /// Gets or sets the mrn.
        /// </summary>
        [DataMember]
        public string Mrn { get; set; }

        /// <summary>
        /// Gets or sets the pcehr advertised.
        /// </summary>
        [DataMember]
        public bool? PcehrAdvertised { get; set; }

        /// <summary>
        /// Gets or sets the pcehr disclosed.
        /// </summary>
        [DataMember]
        public bool? PcehrDisclosed { get; set; }

        /// <summary>
        /// Gets or sets the registered family name.
        /// </summary>
        [DataMember]
        public string RegisteredFamilyName { get; set; }

        /// <summary>
        /// Gets or sets the registered given name.
        /// </summary>
        [DataMember]
        public string RegisteredGivenName { get; set; }

        /// <summary>
        /// Gets or sets the responsible provider family name.
        /// </summary>
        [DataMember]
        public string ResponsibleProviderFamilyName { get; set; }

        /// <summary>
        /// Gets or sets the responsible provider given names.
        /// </summary>
        [DataMember]
        public string ResponsibleProviderGivenNames { get; set; }

        /// <summary>
        /// Gets or sets the responsible provider suffix.
        /// </summary>
        [DataMember]
        public string ResponsibleProviderSuffix { get; set; }

        /// <summary>
        /// Gets or sets the responsible provider title.
        /// </summary>
        [DataMember]
        public string ResponsibleProviderTitle { get; set; }

        /// <summary>
        /// Gets or sets the room.
        /// </summary>
        [DataMember]
        public string Room { get; set; }

        /// <summary>
        /// Gets or sets the source system episode id.
        /// </summary>
        [DataMember]
        public string SourceSystemEpisodeId { get; set; }

        /// <summary>
        /// Gets or sets the suffix.
        /// </summary>
        [DataMember]
        public string Suffix { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        [DataMember]
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the ward.
        /// </summary>
        [DataMember]
        public string Ward { get; set; }

        /// <summary>
        /// Gets or sets the is new patient.
        /// </summary>
        [DataMember]
        public bool? IsNewPatient { get; set; }

        /// <summary>
        /// Gets or sets the previous episode.
        /// </summary>
        [DataMember]
        public DateTime? PreviousEpisode { get; set; }

        /// <summary>
        /// Gets or sets the previous shared health summary upload.
        /// </summary>
        [DataMember]
        public DateTime? PreviousSharedHealthSummaryUpload { get; set; }

        /// <summary>
        /// Gets or sets the current sex.
        /// </summary>
        [DataMember]
        public Sex CurrentSex { get; set; }

        /// <summary>
        /// Gets or sets the registered sex.
        /// </summary>
        [DataMember]
        public Sex RegisteredSex { get; set; }

        /// <summary>
        /// Gets or sets the ihi status.
        /// </summary>
        [DataMember]
        public IhiStatus IhiStatus { get; set; }

        /// <summary>
        /// Gets or sets the ihi record status.
        /// </summary>
        [DataMember]
        public IhiRecordStatus IhiRecordStatus { get; set; }

        /// <summary>
        /// Gets or sets the participation status.
        /// </summary>
        [DataMember]
        public ParticipationStatus ParticipationStatus { get; set; }
    }
}
