using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// A visit (admission) of a hospital patient, known to the source system by its visit number.
    /// </summary>
    [Serializable]
    [KnownType(typeof(Episode))]
    [DataContract]
    public class Episode : BaseSchema
    {
        /// <summary>
        /// Only wraps the base Id, so both stay in step; the database generates the key.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? EpisodeId { get { return Id; } set { Id = value; } }

        /// <summary>
        /// The hospital patient the episode belongs to.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int PatientId { get; set; }

        /// <summary>
        /// The visit number the source system gave the episode.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string SourceSystemEpisodeId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int EpisodeTypeId { get; set; }

        /// <summary>
        /// Where the episode is in its life (hips.EpisodeLifecycle), such as admitted, discharged,
        /// cancelled or merged.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int EpisodeLifecycleId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public DateTime AdmissionDate { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string AdmissionReason { get; set; }

        /// <summary>
        /// Null while the patient has not been discharged.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public DateTime? DischargeDate { get; set; }

        /// <summary>
        /// The health provider individual responsible for the episode; null when none is known.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int? ResponsibleProviderId { get; set; }

        /// <summary>
        /// True when the patient withdrew consent to upload the episode's documents to the PCEHR.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public bool ConsentWithdrawn { get; set; }
    }
}
