using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO
{
    /// <summary>
    /// A file attached to a CDA document.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class CdaAttachment
    {
        /// <summary>
        /// Gets or sets the kind of file.
        /// </summary>
        [DataMember]
        public AttachmentType AttachmentType { get; set; }

        /// <summary>
        /// Gets or sets the caption shown for the attachment.
        /// </summary>
        [DataMember]
        public string Caption { get; set; }

        /// <summary>
        /// Gets or sets the content of the file.
        /// </summary>
        [DataMember]
        public byte[] Content { get; set; }

        /// <summary>
        /// Gets or sets the file name of the attachment.
        /// </summary>
        [DataMember]
        public string FileName { get; set; }
    }
}
