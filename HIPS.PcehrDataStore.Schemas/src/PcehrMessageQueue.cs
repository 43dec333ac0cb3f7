using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// An operation queued for the PCEHR (an upload, a removal or an HL7 report upload) with its
    /// status and the serialised operation the queue runs.
    /// </summary>
    [Serializable]
    [KnownType(typeof(PcehrMessageQueue))]
    [DataContract]
    public class PcehrMessageQueue : BaseSchema
    {
        /// <summary>
        /// Only wraps the base Id, so both stay in step; the database generates the key.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? PcehrMessageQueueId { get { return Id; } set { Id = value; } }

        /// <summary>
        /// The QueueOperation of the item.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int QueueOperationId { get; set; }

        /// <summary>
        /// The description of the queue operation, joined in by the read procedure.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string QueueOperationName { get; set; }

        /// <summary>
        /// The QueueStatus of the item.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int QueueStatusId { get; set; }

        /// <summary>
        /// The episode of the document; -1 while none is linked.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int EpisodeId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string SourceSystemSetId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string SourceSystemDocumentId { get; set; }

        /// <summary>
        /// The queued operation, serialised with the DataContractSerializer.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public byte[] SerialisedObject { get; set; }

        /// <summary>
        /// The request sent to the PCEHR.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string Request { get; set; }

        /// <summary>
        /// The response the PCEHR gave.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string Response { get; set; }

        /// <summary>
        /// Why the item failed or was aborted.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string Details { get; set; }
    }
}
