// Stand-in for the Torvirix vendor library (PCEHR): the ExtrinsicObjectType type of the
// ListDocuments interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.ListDocuments
{
    /// <summary>
    /// The registry entry of a document: its slots, name, classifications and external identifiers.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:rim:3.0")]
    public class ExtrinsicObjectType
    {
        /// <summary>
        /// Gets or sets the entry UUID of the entry.
        /// </summary>
        [XmlAttribute]
        public string id { get; set; }

        /// <summary>
        /// Gets or sets the MIME type of the document.
        /// </summary>
        [XmlAttribute]
        public string mimeType { get; set; }

        /// <summary>
        /// Gets or sets the kind of entry.
        /// </summary>
        [XmlAttribute]
        public string objectType { get; set; }

        /// <summary>
        /// Gets or sets the status of the entry, a StatusType URN.
        /// </summary>
        [XmlAttribute]
        public string status { get; set; }

        /// <summary>
        /// Gets or sets the metadata attributes.
        /// </summary>
        [XmlElement]
        public SlotType1[] Slot { get; set; }

        /// <summary>
        /// Gets or sets the title of the document.
        /// </summary>
        public InternationalStringType Name { get; set; }

        /// <summary>
        /// Gets or sets the coded metadata.
        /// </summary>
        [XmlElement]
        public ClassificationType[] Classification { get; set; }

        /// <summary>
        /// Gets or sets the identifiers, such as the unique id and the patient id.
        /// </summary>
        [XmlElement]
        public ExternalIdentifierType[] ExternalIdentifier { get; set; }
    }
}
