// Stand-in for the Torvirix vendor library (PCEHR): the ValueListType type of the ListDocuments
// interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.ListDocuments
{
    /// <summary>
    /// The values of a slot.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:rim:3.0")]
    public class ValueListType
    {
        /// <summary>
        /// Gets or sets the values.
        /// </summary>
        [XmlElement]
        public string[] Value { get; set; }
    }
}
