/*
 * Describes one patient's hospital stay as a flat row. It holds demographics, the hospital, ward,
 * room and bed, and identifiers such as Mrn, Ihi, Medicare and DVA numbers. It also holds consent
 * and record flags, the responsible provider, and dates for admission, discharge, the previous
 * episode and the previous upload. It is a plain class with every property tagged as a Data
 * column, and PatientDisclosureDetails carries one of these.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using HIPS.Base.Schemas;

namespace HIPS.PcehrDataStore.Schemas
{
    public class PatientInHospital
    {
        #region Properties

        /// <summary>
        /// Non-nullable, so an unset admission date reads as DateTime.MinValue, whereas
        /// DischargeDate is null when absent.
        /// </summary>
        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public System.DateTime AdmissionDate { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string AdmissionReason { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string Bed { get; set; }

        /// <summary>
        /// A nullable bool holds true, false or null, so an unknown state is kept apart from false;
        /// the same holds for PcehrAdvertised, PcehrDisclosed and IsNewPatient.
        /// </summary>
        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public System.Nullable<bool> ConsentWithdrawn { get; set; }

        /// <summary>
        /// CurrentSexId and DateOfBirth are non-nullable, so a row that never sets them reads 0 and
        /// DateTime.MinValue.
        /// </summary>
        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public int CurrentSexId { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public System.DateTime DateOfBirth { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public Nullable<System.DateTime> DischargeDate { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string DvaNumber { get; set; }

        /// <summary>
        /// A count rather than an id; it is a plain int and starts at 0.
        /// </summary>
        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public int EpisodeCount { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string FamilyName { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string GivenNames { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string HospitalCode { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public int HospitalId { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string HospitalName { get; set; }

        /// <summary>
        /// Ihi is kept with IhiLastValidated, which is null when no validation time is recorded. It
        /// is also kept with the status ids IhiRecordStatusId and IhiStatusId, both plain ints that
        /// default to 0.
        /// </summary>
        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string Ihi { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public DateTime? IhiLastValidated { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public int IhiRecordStatusId { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public int IhiStatusId { get; set; }

        /// <summary>
        /// MedicareIrn is stored apart from MedicareNumber, and both are strings.
        /// </summary>
        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string MedicareIrn { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string MedicareNumber { get; set; }

        /// <summary>
        /// Mrn and SourceSystemEpisodeId are strings, so they may hold any text rather than only
        /// digits.
        /// </summary>
        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string Mrn { get; set; }
        
        /// <summary>
        /// Identifies the patient.
        /// </summary>
        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public int PatientMasterId { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public System.Nullable<bool> PcehrAdvertised { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public System.Nullable<bool> PcehrDisclosed { get; set; }

        /// <summary>
        /// The registered names sit beside FamilyName and GivenNames, so a patient can carry two
        /// different sets of names. RegisteredGivenName is singular while GivenNames is plural.
        /// </summary>
        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string RegisteredFamilyName { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string RegisteredGivenName { get; set; }

        /// <summary>
        /// Nullable, unlike CurrentSexId, since no registered sex may have been recorded.
        /// </summary>
        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public System.Nullable<int> RegisteredSexId { get; set; }

        /// <summary>
        /// Uses the same four-part responsible provider name as LocalClinicalDocumentMetaData and
        /// PatientInHospitalEpisode.
        /// </summary>
        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string ResponsibleProviderFamilyName { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string ResponsibleProviderGivenNames { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string ResponsibleProviderSuffix { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string ResponsibleProviderTitle { get; set; }

        /// <summary>
        /// Room, Ward and Bed are independent strings, and nothing here orders or validates them.
        /// </summary>
        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string Room { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string SourceSystemEpisodeId { get; set; }

        /// <summary>
        /// Suffix and Title belong to the patient's own name, separate from the responsible
        /// provider's suffix and title above.
        /// </summary>
        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string Suffix { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string Title { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string Ward { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public bool? IsNewPatient { get; set; }

        /// <summary>
        /// PreviousEpisode and PreviousSharedHealthSummaryUpload are nullable, so null means no
        /// earlier value was supplied.
        /// </summary>
        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public DateTime? PreviousEpisode { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public DateTime? PreviousSharedHealthSummaryUpload { get; set; }

        #endregion

    }
}
