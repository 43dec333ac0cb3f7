using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// A document retrieved from the PCEHR: its CDA document and attachments.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DocumentResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentResponse"/> class with no
        /// attachments.
        /// </summary>
        public DocumentResponse()
        {
            Attachments = new List<Attachment>();
        }

        /// <summary>
        /// Gets or sets the outcome of the request.
        /// </summary>
        [DataMember]
        public HipsResponse HipsResponse { get; set; }

        /// <summary>
        /// Gets or sets the CDA document.
        /// </summary>
        [DataMember]
        public byte[] Document { get; set; }

        /// <summary>
        /// Gets or sets the file name of the CDA document in its package.
        /// </summary>
        [DataMember]
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the MIME type of the CDA document.
        /// </summary>
        [DataMember]
        public string MimeType { get; set; }

        /// <summary>
        /// Gets or sets the files attached to the document.
        /// </summary>
        [DataMember]
        public IList<Attachment> Attachments { get; set; }
    }
}
