/*
 * Describes one document format entry for storage and data-contract serialisation: a code system
 * code, its description and its id, with DocumentFormatId as the primary key.
 */
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

using System;
using System.Runtime.Serialization;

namespace HIPS.PcehrDataStore.Schemas
{
    [Serializable]
    [KnownType(typeof(DocumentFormat))]
    [DataContract]
    public class DocumentFormat : BaseCodeListSchema
    {
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string CodeSystemCode { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string CodeSystemDescription { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int CodeSystemId { get; set; }

        /// <summary>
        /// Reads and writes the inherited Id, so setting either DocumentFormatId or Id changes
        /// both.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public new int? DocumentFormatId { get { return Id; } set { Id = value; } }
    }
}
