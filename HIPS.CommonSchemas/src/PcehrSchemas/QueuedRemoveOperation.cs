using System;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.PcehrDataStore.Schemas;
using Torvirix.VendorLibrary.PCEHR.RemoveDocument;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// A request to remove a document from the PCEHR, saved with its queue item and carried out
    /// later by the PCEHR queue.
    /// </summary>
    [Serializable]
    [DataContract]
    public class QueuedRemoveOperation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QueuedRemoveOperation"/> class.
        /// </summary>
        /// <param name="user">The user who asked for the removal.</param>
        public QueuedRemoveOperation(UserDetails user)
        {
            User = user;
        }

        /// <summary>
        /// Gets or sets the user who asked for the removal.
        /// </summary>
        [DataMember]
        public UserDetails User { get; set; }

        /// <summary>
        /// Gets or sets the queue item that carries the operation.
        /// </summary>
        [DataMember]
        public PcehrMessageQueue PendingItem { get; set; }

        /// <summary>
        /// Gets or sets the source system's identifier of the document set to remove.
        /// </summary>
        [DataMember]
        public string SourceSystemSetId { get; set; }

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
        /// Gets or sets the kind of the document; set when the operation is carried out.
        /// </summary>
        [DataMember]
        public DocumentType DocumentType { get; set; }

        /// <summary>
        /// Gets or sets the reason for the removal, as the PCEHR takes it.
        /// </summary>
        [DataMember]
        public removeDocumentReasonForRemoval RemovalReason { get; set; }

        /// <summary>
        /// Gets or sets the audit information the source system sent with the request.
        /// </summary>
        [DataMember]
        public byte[] AuditInformation { get; set; }

        /// <summary>
        /// Gets or sets the HL7 message log entry to acknowledge when the operation is done; null
        /// when the request did not come in an HL7 message.
        /// </summary>
        [DataMember]
        public int? HL7MessageLogId { get; set; }
    }
}
