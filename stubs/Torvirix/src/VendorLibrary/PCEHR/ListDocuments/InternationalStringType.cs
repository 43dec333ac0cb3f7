// Stand-in for the Torvirix vendor library (PCEHR): the InternationalStringType type of the
// ListDocuments interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.ListDocuments
{
    /// <summary>
    /// A text in one or more languages.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:rim:3.0")]
    public class InternationalStringType
    {
        /// <summary>
        /// Gets or sets the text in each language.
        /// </summary>
        [XmlElement]
        public LocalizedStringType[] LocalizedString { get; set; }
    }
}
