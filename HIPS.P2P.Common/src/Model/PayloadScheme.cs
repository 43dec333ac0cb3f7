/*
 * Describes one payload scheme, tied to exactly one packaging and one document type, with an
 * active flag and a priority number. Interaction records and message payloads point back to the
 * scheme they use.
 */
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
    public class PayloadScheme : ModelBase
    {
        /// <summary>
        /// Both collections start empty, so a new scheme can be used before anything refers to it.
        /// </summary>
        public PayloadScheme()
        {
            InteractionRecords = new List<InteractionRecord>();
            MessagePayloads = new List<MessagePayload>();
        }

        public int PayloadSchemeId { get; set; }
        /// <summary>
        /// Both ids are non-nullable, so every scheme must name a packaging and a document type.
        /// </summary>
        public int PayloadPackagingId { get; set; }
        public int DocumentTypeId { get; set; }

        public string QualifiedIdentifier { get; set; }

        public string Name { get; set; }
        
        public string AdditionalComments { get; set; }
        
        /// <summary>
        /// The same IsActive and PriorityNumber pair appears on Delegate.
        /// </summary>
        public bool IsActive { get; set; }
        public int PriorityNumber { get; set; }
        public virtual DocumentType DocumentType { get; set; }
        public virtual ICollection<InteractionRecord> InteractionRecords { get; set; }
        public virtual PayloadPackaging PayloadPackaging { get; set; }
        public virtual ICollection<MessagePayload> MessagePayloads { get; set; }
    }
}
