// Stand-in for the Torvirix vendor library (PCEHR): the AdhocQueryType type of the ListDocuments
// interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.ListDocuments
{
    /// <summary>
    /// A stored query and its parameters.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:rim:3.0")]
    public class AdhocQueryType
    {
        /// <summary>
        /// Gets or sets the id of the stored query.
        /// </summary>
        [XmlAttribute]
        public string id { get; set; }

        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        [XmlElement]
        public SlotType1[] Slot { get; set; }
    }
}
