using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// A view of a patient's PCEHR that comes as a CDA document: the document, its template and
    /// its attachments.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ViewResponse : ViewResponseBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewResponse"/> class with no attachments.
        /// </summary>
        public ViewResponse()
        {
            Attachments = new List<Attachment>();
        }

        /// <summary>
        /// Gets or sets the id of the template the view's document conforms to.
        /// </summary>
        [DataMember]
        public string TemplateId { get; set; }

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
