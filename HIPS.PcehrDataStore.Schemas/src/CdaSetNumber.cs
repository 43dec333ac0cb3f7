using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// The document set made for one document type in one episode, whose key numbers the versions
    /// of the CDA documents of the set.
    /// </summary>
    [Serializable]
    [KnownType(typeof(CdaSetNumber))]
    [DataContract]
    public class CdaSetNumber : BaseSchema
    {
        /// <summary>
        /// Only wraps the base Id, so both stay in step; the database generates the key.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? CdaSetNumberId { get { return Id; } set { Id = value; } }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int EpisodeId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int DocumentTypeId { get; set; }
    }
}
