using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// A title code list entry, such as Dr or Mrs.
    /// </summary>
    [Serializable]
    [KnownType(typeof(Title))]
    [DataContract]
    public class Title : BaseCodeListSchema
    {
        /// <summary>
        /// Only wraps the base Id, so both stay in step; the database generates the key.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? TitleId { get { return Id; } set { Id = value; } }
    }
}
