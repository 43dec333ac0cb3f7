using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using HIPS.PcehrSchemas;

namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// A CDA document with its attachments; the document is also loaded as XML while HIPS reads or
    /// changes it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CdaDocument
    {
        /// <summary>
        /// The loaded XML; not serialised, because it is only a working copy of
        /// <see cref="Content"/>.
        /// </summary>
        [NonSerialized]
        private XmlDocument document;

        /// <summary>
        /// Initializes a new instance of the <see cref="CdaDocument"/> class with no attachments.
        /// </summary>
        public CdaDocument()
        {
            Attachments = new List<Attachment>();
        }

        /// <summary>
        /// Gets or sets the CDA document as bytes.
        /// </summary>
        [DataMember]
        public byte[] Content { get; set; }

        /// <summary>
        /// Gets or sets the files attached to the document.
        /// </summary>
        [DataMember]
        public List<Attachment> Attachments { get; set; }

        /// <summary>
        /// Gets or sets the document loaded as XML; null until it is loaded.
        /// </summary>
        [IgnoreDataMember]
        public XmlDocument Document
        {
            get { return document; }
            set { document = value; }
        }
    }
}
