// Stand-in for the Torvirix vendor library (PCEHR): the LocalizedStringType type of the
// ListDocuments interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.ListDocuments
{
    /// <summary>
    /// A text in one language.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:rim:3.0")]
    public class LocalizedStringType
    {
        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        [XmlAttribute]
        public string value { get; set; }
    }
}
