/*
 * Carries the local metadata of one clinical document version, joined with its episode, hospital,
 * patient, document type, queue operation and status, and the responsible provider's name. It is a
 * plain class without data-contract attributes. Every property is tagged as a Data column and none
 * as a key, and PatientInHospitalEpisode holds a list of these.
 */
using HIPS.Base.Schemas;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// Numeric ids are non-nullable ints and read 0 when a row leaves them unset, while the three
    /// dates other than AdmissionDate are nullable.
    /// </summary>
    public class LocalClinicalDocumentMetaData
    {
        #region Properties

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public System.DateTime AdmissionDate { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string AdmissionReason { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public int ClinicalDocumentId { get; set; }

        /// <summary>
        /// Status comes as both an id and a description, as do queue operation and queue status
        /// further down; each pair is set independently, so nothing here keeps the id and the text
        /// consistent.
        /// </summary>
        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string ClinicalDocumentStatusDescription { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public int ClinicalDocumentStatusId { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public int ClinicalDocumentVersionId { get; set; }

        /// <summary>
        /// Null when no discharge date is recorded, whereas AdmissionDate is a non-nullable
        /// DateTime and holds DateTime.MinValue if never set.
        /// </summary>
        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public System.Nullable<System.DateTime> DischargeDate { get; set; }

        /// <summary>
        /// Document type appears in four forms: DocumentType, its code, its description and
        /// DocumentTypeId. They are separate properties, and no link between them is enforced.
        /// </summary>
        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string DocumentType { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string DocumentTypeCode { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string DocumentTypeDescription { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public int DocumentTypeId { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public int EpisodeId { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public int EpisodeTypeId { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public int HospitalId { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public int PatientId { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string QueueOperationDescription { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public int QueueOperationId { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string QueueStatusDescription { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public int QueueStatusId { get; set; }

        /// <summary>
        /// The responsible provider's name is split into family name, given names, suffix and
        /// title, the same four parts used by PatientInHospital and PatientInHospitalEpisode.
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
        /// The source system document and set ids are strings, unlike the int ids above.
        /// </summary>
        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string SourceSystemDocumentId { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string SourceSystemSetId { get; set; }

        /// <summary>
        /// Nullable and null until assigned, like UploadedDate below.
        /// </summary>
        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public System.Nullable<System.DateTime> SupersededDate { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public System.Nullable<System.DateTime> UploadedDate { get; set; }

        #endregion

    }
}
