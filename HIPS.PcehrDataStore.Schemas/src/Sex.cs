/*
 * Defines the sex code list entry as a serialisable data contract keyed by SexId.
 */
using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// A sex code list entry.
    /// </summary>
    [Serializable]
    [KnownType(typeof(Sex))]
    [DataContract]
    public class Sex : BaseCodeListSchema
    {
        /// <summary>
        /// SexId has no field of its own; it reads and writes the inherited Id.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? SexId { get { return Id; } set { Id = value; } }
    }
}
