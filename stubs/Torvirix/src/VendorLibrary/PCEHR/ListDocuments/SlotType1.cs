// Stand-in for the Torvirix vendor library (PCEHR): the SlotType1 type of the ListDocuments
// interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.ListDocuments
{
    /// <summary>
    /// A named list of values: a query parameter or a metadata attribute.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:rim:3.0")]
    public class SlotType1
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [XmlAttribute]
        public string name { get; set; }

        /// <summary>
        /// Gets or sets the values.
        /// </summary>
        public ValueListType ValueList { get; set; }
    }
}
