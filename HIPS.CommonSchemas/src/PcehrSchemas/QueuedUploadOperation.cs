using System;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// A request to upload a new document, or a new version of a document, to the PCEHR, saved
    /// with its queue item and carried out later by the PCEHR queue.
    /// </summary>
    [Serializable]
    [DataContract]
    public class QueuedUploadOperation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QueuedUploadOperation"/> class.
        /// </summary>
        /// <param name="user">The user who asked for the upload.</param>
        public QueuedUploadOperation(UserDetails user)
        {
            User = user;
        }

        /// <summary>
        /// Gets or sets the user who asked for the upload.
        /// </summary>
        [DataMember]
        public UserDetails User { get; set; }

        /// <summary>
        /// Gets or sets the queue item that carries the operation.
        /// </summary>
        [DataMember]
        public PcehrMessageQueue PendingItem { get; set; }

        /// <summary>
        /// Gets or sets the source system's identifier of the document set.
        /// </summary>
        [DataMember]
        public string SourceSystemSetId { get; set; }

        /// <summary>
        /// Gets or sets the source system's identifier of this version of the document.
        /// </summary>
        [DataMember]
        public string SourceSystemDocumentId { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the patient as the request gave it.
        /// </summary>
        [DataMember]
        public PatientIdentifierBase PatientIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the hospital the request came from.
        /// </summary>
        [DataMember]
        public Hospital Hospital { get; set; }

        /// <summary>
        /// Gets or sets the patient at that hospital.
        /// </summary>
        [DataMember]
        public HospitalPatient HospitalPatient { get; set; }

        /// <summary>
        /// Gets or sets the patient's master record, which holds the IHI.
        /// </summary>
        [DataMember]
        public PatientMaster PatientMaster { get; set; }

        /// <summary>
        /// Gets or sets the episode the document belongs to.
        /// </summary>
        [DataMember]
        public Episode Episode { get; set; }

        /// <summary>
        /// Gets or sets the kind of the document.
        /// </summary>
        [DataMember]
        public DocumentType DocumentType { get; set; }

        /// <summary>
        /// Gets or sets the format code of the document.
        /// </summary>
        [DataMember]
        public string DocumentFormatCode { get; set; }

        /// <summary>
        /// Gets or sets the CDA document to upload.
        /// </summary>
        [DataMember]
        public byte[] CdaDocument { get; set; }

        /// <summary>
        /// Gets or sets the files attached to the document.
        /// </summary>
        [DataMember]
        public Attachment[] Attachments { get; set; }

        /// <summary>
        /// Gets or sets the signed package of the document and its attachments that is sent to
        /// the PCEHR.
        /// </summary>
        [DataMember]
        public byte[] Package { get; set; }

        /// <summary>
        /// Gets or sets the HL7 message log entry to acknowledge when the operation is done; null
        /// when the document did not come in an HL7 message.
        /// </summary>
        [DataMember]
        public int? HL7MessageLogId { get; set; }
    }
}
