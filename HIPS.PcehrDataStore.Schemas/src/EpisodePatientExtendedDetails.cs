/*
 * Flat row that puts one episode beside its patient's identity, Medicare, DVA and IHI details and
 * the responsible provider's name, with every property tagged as a Data column. Unlike the other
 * schema classes here it neither derives from BaseSchema nor carries DataContract attributes, and
 * no property is tagged as a primary key.
 */
using System;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// One episode of a hospital patient with the details of the patient, in one row.
    /// </summary>
    public class EpisodePatientExtendedDetails
    {
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public int PatientMasterId { get; set; }

        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string Mrn { get; set; }

        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string Title { get; set; }

        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string GivenNames { get; set; }

        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string FamilyName { get; set; }

        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string Suffix { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value reads as DateTime.MinValue rather than null;
        /// AdmissionDate below behaves the same way.
        /// </summary>
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public DateTime DateOfBirth { get; set; }

        /// <summary>
        /// Kept as a numeric id, not an enum; an unset value reads as 0, as do the IHI status ids
        /// below.
        /// </summary>
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public int CurrentSexId { get; set; }

        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string MedicareNumber { get; set; }

        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string MedicareIrn { get; set; }

        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string DvaNumber { get; set; }

        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string Ihi { get; set; }

        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public int IhiStatusId { get; set; }

        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public int IhiRecordStatusId { get; set; }

        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public int EpisodeId { get; set; }

        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string SourceSystemEpisodeId { get; set; }

        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public DateTime AdmissionDate { get; set; }

        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string AdmissionReason { get; set; }

        /// <summary>
        /// The only nullable date in the row: null leaves the episode without a discharge date,
        /// while the admission date always holds some value.
        /// </summary>
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public DateTime? DischargeDate { get; set; }

        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public bool ConsentWithdrawn { get; set; }

        /// <summary>
        /// The responsible provider's name is flattened into four separate strings rather than a
        /// nested object, so each may be null on its own.
        /// </summary>
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string ResponsibleProviderTitle { get; set; }

        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string ResponsibleProviderGivenNames { get; set; }

        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string ResponsibleProviderFamilyName { get; set; }

        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string ResponsibleProviderSuffix { get; set; }
    }
}
