// Stand-in for the Torvirix vendor library (PCEHR): the AssociationType1 type of the ListDocuments
// interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.ListDocuments
{
    /// <summary>
    /// An association between two registry entries, such as a new version that replaces an old one.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:rim:3.0")]
    public class AssociationType1
    {
        /// <summary>
        /// Gets or sets the id of the association.
        /// </summary>
        [XmlAttribute]
        public string id { get; set; }

        /// <summary>
        /// Gets or sets the kind of association.
        /// </summary>
        [XmlAttribute]
        public string associationType { get; set; }

        /// <summary>
        /// Gets or sets the id of the entry the association is from.
        /// </summary>
        [XmlAttribute]
        public string sourceObject { get; set; }

        /// <summary>
        /// Gets or sets the id of the entry the association is to.
        /// </summary>
        [XmlAttribute]
        public string targetObject { get; set; }
    }
}
