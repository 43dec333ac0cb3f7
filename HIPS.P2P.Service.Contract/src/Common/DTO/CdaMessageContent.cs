using System.Collections.Generic;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    ///     Finalised CDA message that will be passed to the receiver
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03")]
    public class CdaMessageContent
    {
        /// <summary>
        ///     Initializes a new instance of the CdaMessageContent class.
        /// </summary>
        public CdaMessageContent()
        {
            // This starts as an empty list, so a document with no attachments still passes the
            // collection validator. The constructor does not run during data contract
            // deserialization, so Attachments may still arrive as null from the wire.
            Attachments = new List<Attachment>();
        }

        /// <summary>
        ///     Gets or sets the CDA document as a binary byte stream.
        /// </summary>
        [DataMember(IsRequired = false)]
        [NotNullValidator]
        public byte[] Document { get; set; }

        /// <summary>
        ///     Gets a collection of attachments.
        /// </summary>
        [DataMember(IsRequired = false)]
        [ObjectCollectionValidator]
        public List<Attachment> Attachments { get; set; }
    }
}
