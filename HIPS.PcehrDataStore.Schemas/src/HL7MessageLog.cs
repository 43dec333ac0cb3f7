using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// One received HL7 message with its processing state, so a resent message can be recognised and
    /// a failed one retried.
    /// </summary>
    [Serializable]
    [KnownType(typeof(HL7MessageLog))]
    [DataContract]
    public class HL7MessageLog : BaseSchema
    {
        /// <summary>
        /// Only wraps the base Id, so both stay in step; the database generates the key.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? HL7MessageLogId { get { return Id; } set { Id = value; } }

        /// <summary>
        /// Null until the hospital of the message is known.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int? HospitalID { get; set; }

        /// <summary>
        /// The MRN the message is about.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string HospitalPatientIdentifier { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int? PatientMasterId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string SendingApplication { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string SendingFacility { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string MessageControlId { get; set; }

        /// <summary>
        /// The message date and time from the message header; null when it had none.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public DateTime? DateTimeOfMessage { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int QueueStatusId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public bool ShouldRetry { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int RetryCount { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string FailureReason { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string FullMessage { get; set; }
    }
}
