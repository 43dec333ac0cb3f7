// Stand-in for the Torvirix vendor library (PCEHR): the ExternalIdentifierType type of the
// ListDocuments interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.ListDocuments
{
    /// <summary>
    /// An identifier of a registry entry.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:rim:3.0")]
    public class ExternalIdentifierType
    {
        /// <summary>
        /// Gets or sets the id of the identifier.
        /// </summary>
        [XmlAttribute]
        public string id { get; set; }

        /// <summary>
        /// Gets or sets the id of the entry identified.
        /// </summary>
        [XmlAttribute]
        public string registryObject { get; set; }

        /// <summary>
        /// Gets or sets the UUID of the scheme.
        /// </summary>
        [XmlAttribute]
        public string identificationScheme { get; set; }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        [XmlAttribute]
        public string value { get; set; }

        /// <summary>
        /// Gets or sets the name of the scheme.
        /// </summary>
        public InternationalStringType Name { get; set; }
    }
}
