/*
 * Stores one message payload with the sending and receiving organisations and individuals, the
 * payload scheme and the patient's IHI, name, date of birth and sex. Sealed messages point back to
 * the payload they carry.
 */
using System;
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
    public class MessagePayload : ModelBase
    {
        public MessagePayload()
        {
            // Starts empty, so a payload can be created before any sealed message refers to it.
            SealedMessages = new List<SealedMessage>();
        }

        public int MessagePayloadId { get; set; }
        public int PayloadSchemeId { get; set; }
        /// <summary>
        /// Each party appears both as a nullable id with a navigation property and as a separate
        /// URI string below; nothing in this class keeps the two forms in step.
        /// </summary>
        public int? SenderOrganisationId { get; set; }
        public int? ReceiverOrganisationId { get; set; }
        public int? SenderIndividualId { get; set; }
        public int? ReceiverIndividualId { get; set; }
        public int? SexId { get; set; }
        public string SenderOrganisationUri { get; set; }
        public string ReceiverOrganisationUri { get; set; }
        public string SenderIndividualUri { get; set; }
        public string ReceiverIndividualUri { get; set; }
        /// <summary>
        /// Holds the payload itself as raw bytes.
        /// </summary>
        public byte[] Contents { get; set; }
        public string Ihi { get; set; }
        public string FamilyName { get; set; }
        public string GivenNames { get; set; }
        /// <summary>
        /// Nullable here, unlike ConsumerIdentity.DateOfBirth, so a missing date stays null instead
        /// of DateTime.MinValue.
        /// </summary>
        public DateTime? DateOfBirth { get; set; }
        public virtual PayloadScheme PayloadScheme { get; set; }
        public virtual ProviderIndividual ReceiverIndividual { get; set; }
        public virtual ProviderIndividual SenderIndividual { get; set; }
        public virtual ProviderOrganisation ReceiverOrganisation { get; set; }
        public virtual ProviderOrganisation SenderOrganisation { get; set; }
        public virtual Sex Sex { get; set; }
        public virtual ICollection<SealedMessage> SealedMessages { get; set; }

    }
}
