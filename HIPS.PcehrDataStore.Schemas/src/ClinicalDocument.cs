using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// A clinical document of an episode; its versions share the source system set id.
    /// </summary>
    [Serializable]
    [KnownType(typeof(ClinicalDocument))]
    [DataContract]
    public class ClinicalDocument : BaseSchema
    {
        /// <summary>
        /// Only wraps the base Id, so both stay in step; the database generates the key.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? ClinicalDocumentId { get { return Id; } set { Id = value; } }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int EpisodeId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int DocumentTypeId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string SourceSystemSetId { get; set; }

        /// <summary>
        /// The ClinicalStatus of the document.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int ClinicalDocumentStatusId { get; set; }

        /// <summary>
        /// The RemovalReason the document was removed for; null while it has not been removed.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int? RemovalReasonId { get; set; }

        /// <summary>
        /// When the document was removed from the PCEHR; null while it has not been removed.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public DateTime? RemovedDate { get; set; }
    }
}
