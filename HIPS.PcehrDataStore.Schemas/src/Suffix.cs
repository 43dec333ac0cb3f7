using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// A name suffix code list entry, such as Jr.
    /// </summary>
    [Serializable]
    [KnownType(typeof(Suffix))]
    [DataContract]
    public class Suffix : BaseCodeListSchema
    {
        /// <summary>
        /// Only wraps the base Id, so both stay in step; the database generates the key.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? SuffixId { get { return Id; } set { Id = value; } }
    }
}
