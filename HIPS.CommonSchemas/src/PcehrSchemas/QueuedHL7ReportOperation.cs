using System;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// A pathology or diagnostic imaging report that arrived as an HL7 message, saved with its
    /// queue item and turned into a CDA document and uploaded later by the PCEHR queue.
    /// </summary>
    [Serializable]
    [DataContract]
    public class QueuedHL7ReportOperation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QueuedHL7ReportOperation"/> class.
        /// </summary>
        /// <param name="user">The user on whose behalf the report is uploaded.</param>
        public QueuedHL7ReportOperation(UserDetails user)
        {
            User = user;
        }

        /// <summary>
        /// Gets or sets the user on whose behalf the report is uploaded.
        /// </summary>
        [DataMember]
        public UserDetails User { get; set; }

        /// <summary>
        /// Gets or sets the queue item that carries the operation.
        /// </summary>
        [DataMember]
        public PcehrMessageQueue PendingItem { get; set; }

        /// <summary>
        /// Gets or sets the text of the HL7 message.
        /// </summary>
        [DataMember]
        public string HL7Message { get; set; }

        /// <summary>
        /// Gets or sets the report (a PDF) that goes with the message.
        /// </summary>
        [DataMember]
        public byte[] Report { get; set; }

        /// <summary>
        /// Gets or sets the HL7 message log entry of the message, which is acknowledged when the
        /// operation is done.
        /// </summary>
        [DataMember]
        public int HL7MessageLogId { get; set; }

        /// <summary>
        /// Gets or sets the format code of the document to create.
        /// </summary>
        [DataMember]
        public string DocumentFormatCode { get; set; }
    }
}
