using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas.Schemas
{
    /// <summary>
    /// A removal status code list entry: how far the removal of an uploaded document has got.
    /// </summary>
    [Serializable]
    [KnownType(typeof(RemovalStatus))]
    [DataContract]
    public class RemovalStatus : BaseCodeListSchema
    {
        /// <summary>
        /// Only wraps the base Id, so both stay in step; the database generates the key.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? RemovalStatusId { get { return Id; } set { Id = value; } }
    }
}
