using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// A document type code list entry (the codes are those of DocumentTypeCodes), with the
    /// repository its documents go to.
    /// </summary>
    [Serializable]
    [KnownType(typeof(DocumentType))]
    [DataContract]
    public class DocumentType : BaseCodeListSchema
    {
        /// <summary>
        /// Only wraps the base Id, so both stay in step; the database generates the key.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? DocumentTypeId { get { return Id; } set { Id = value; } }

        /// <summary>
        /// The repository the documents of this type are uploaded to (RepositoryType.Repository).
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int RepositoryId { get; set; }
    }
}
