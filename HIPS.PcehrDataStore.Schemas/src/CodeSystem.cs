using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// A code system: the namespace that hospital codes, patient identifiers and result codes are
    /// issued in.
    /// </summary>
    [Serializable]
    [KnownType(typeof(CodeSystem))]
    [DataContract]
    public class CodeSystem : BaseCodeListSchema
    {
        /// <summary>
        /// Only wraps the base Id, so both stay in step; the database generates the key.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? CodeSystemId { get { return Id; } set { Id = value; } }

        /// <summary>
        /// The object identifier of the code system, used where a message names it by OID.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string Oid { get; set; }

        /// <summary>
        /// The HL7 field whose codes belong to this system, such as OBR-4.3; empty when none.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string HL7FieldPosition { get; set; }
    }
}
