// Stand-in for the Torvirix vendor library (PCEHR): the ClassificationType type of the
// ListDocuments interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.ListDocuments
{
    /// <summary>
    /// A coded metadata value of a registry entry, or its author.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:rim:3.0")]
    public class ClassificationType
    {
        /// <summary>
        /// Gets or sets the id of the classification.
        /// </summary>
        [XmlAttribute]
        public string id { get; set; }

        /// <summary>
        /// Gets or sets the UUID of the scheme.
        /// </summary>
        [XmlAttribute]
        public string classificationScheme { get; set; }

        /// <summary>
        /// Gets or sets the id of the entry classified.
        /// </summary>
        [XmlAttribute]
        public string classifiedObject { get; set; }

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        [XmlAttribute]
        public string nodeRepresentation { get; set; }

        /// <summary>
        /// Gets or sets the slots, such as the coding scheme or the author's details.
        /// </summary>
        [XmlElement]
        public SlotType1[] Slot { get; set; }

        /// <summary>
        /// Gets or sets the display name of the code.
        /// </summary>
        public InternationalStringType Name { get; set; }
    }
}
