using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// One uploaded version of a clinical document, with the package that was uploaded.
    /// </summary>
    [Serializable]
    [KnownType(typeof(ClinicalDocumentVersion))]
    [DataContract]
    public class ClinicalDocumentVersion : BaseSchema
    {
        /// <summary>
        /// Only wraps the base Id, so both stay in step; the database generates the key.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? ClinicalDocumentVersionId { get { return Id; } set { Id = value; } }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int ClinicalDocumentId { get; set; }

        /// <summary>
        /// The identifier the source system gave this version.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string SourceSystemDocumentId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public DateTime? UploadedDate { get; set; }

        /// <summary>
        /// Null while this is the current version.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public DateTime? SupersededDate { get; set; }

        /// <summary>
        /// The CDA package as uploaded.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public byte[] Package { get; set; }
    }
}
