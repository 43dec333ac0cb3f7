// Stand-in for the Torvirix vendor library (PCEHR): the ResponseOptionType type of the
// ListDocuments interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.ListDocuments
{
    /// <summary>
    /// What a registry query returns.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:query:3.0")]
    public class ResponseOptionType
    {
        /// <summary>
        /// Gets or sets LeafClass for full registry entries, ObjectRef for references only.
        /// </summary>
        [XmlAttribute]
        public string returnType { get; set; }

        /// <summary>
        /// Gets or sets whether the entries come with their classifications and identifiers.
        /// </summary>
        [XmlAttribute]
        public bool returnComposedObjects { get; set; }
    }
}
