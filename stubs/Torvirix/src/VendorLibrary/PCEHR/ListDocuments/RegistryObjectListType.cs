// Stand-in for the Torvirix vendor library (PCEHR): the RegistryObjectListType type of the
// ListDocuments interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.ListDocuments
{
    /// <summary>
    /// A list of registry entries.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:rim:3.0")]
    public class RegistryObjectListType
    {
        /// <summary>
        /// Gets or sets the document entries.
        /// </summary>
        [XmlElement]
        public ExtrinsicObjectType[] ExtrinsicObject { get; set; }

        /// <summary>
        /// Gets or sets the associations between entries, such as a replacement.
        /// </summary>
        [XmlElement]
        public AssociationType1[] Association { get; set; }
    }
}
