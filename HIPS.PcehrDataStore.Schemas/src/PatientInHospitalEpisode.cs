/*
 * Describes one hospital episode for a patient: admission, discharge, consent, MRN and responsible
 * provider, plus a list of LocalClinicalDocumentMetaData rows for its documents.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using HIPS.Base.Schemas;

namespace HIPS.PcehrDataStore.Schemas
{
    public class PatientInHospitalEpisode
    {
        /// <summary>
        /// Creates an empty list so callers can add to it without a null check. The setter can
        /// still replace it with null, and each instance gets its own list.
        /// </summary>
        public PatientInHospitalEpisode()
        {
            LocalClinicalDocumentMetaData = new List<LocalClinicalDocumentMetaData>();
        }

        #region Properties

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public System.DateTime AdmissionDate { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string AdmissionReason { get; set; }

        /// <summary>
        /// Nullable, so an episode can record consent as true, false or unknown.
        /// </summary>
        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public System.Nullable<bool> ConsentWithdrawn { get; set; }

        /// <summary>
        /// Null until a discharge date is set, whereas AdmissionDate defaults to DateTime.MinValue.
        /// </summary>
        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public System.Nullable<System.DateTime> DischargeDate { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public int EpisodeId { get; set; }

        /// <summary>
        /// The only collection-typed property tagged as a Data column in these classes; it holds
        /// rows, not a single column value.
        /// </summary>
        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public System.Collections.Generic.List<LocalClinicalDocumentMetaData> LocalClinicalDocumentMetaData { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string Mrn { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string ResponsibleProviderFamilyName { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string ResponsibleProviderGivenNames { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string ResponsibleProviderSuffix { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string ResponsibleProviderTitle { get; set; }

        [DataBaseInfoAttributes(HIPS.Base.Schemas.Enumerators.DatabaseColumnType.Data)]
        public string SourceSystemEpisodeId { get; set; }

        #endregion

    }

}
