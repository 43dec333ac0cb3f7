using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// A file attached to a CDA document that HIPS creates, such as the PDF of a report.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CdaAttachment
    {
        /// <summary>
        /// Gets or sets the kind of file.
        /// </summary>
        [DataMember]
        public AttachmentType AttachmentType { get; set; }

        /// <summary>
        /// Gets or sets the caption shown with the file.
        /// </summary>
        [DataMember]
        public string Caption { get; set; }

        /// <summary>
        /// Gets or sets the content of the file.
        /// </summary>
        [DataMember]
        public byte[] Content { get; set; }

        /// <summary>
        /// Gets or sets the name of the file within the package.
        /// </summary>
        [DataMember]
        public string FileName { get; set; }
    }
}
