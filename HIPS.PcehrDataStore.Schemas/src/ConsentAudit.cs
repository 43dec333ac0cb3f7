using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// The record of upload consent being withdrawn or given again for an episode, with the audit
    /// information the caller gave.
    /// </summary>
    [Serializable]
    [KnownType(typeof(ConsentAudit))]
    [DataContract]
    public class ConsentAudit : BaseSchema
    {
        /// <summary>
        /// Only wraps the base Id, so both stay in step; the database generates the key.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? ConsentAuditId { get { return Id; } set { Id = value; } }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int EpisodeId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public bool ConsentWithdrawn { get; set; }

        /// <summary>
        /// The audit information the caller supplied, such as a scanned consent form.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public byte[] AuditInformation { get; set; }
    }
}
