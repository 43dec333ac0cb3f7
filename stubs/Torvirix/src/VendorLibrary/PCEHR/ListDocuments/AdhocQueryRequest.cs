// Stand-in for the Torvirix vendor library (PCEHR): the request of the registry stored query.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.ListDocuments
{
    /// <summary>
    /// A registry stored query: the query and its parameters, and what to return.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:query:3.0")]
    [XmlRoot(Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:query:3.0", IsNullable = false)]
    public class AdhocQueryRequest
    {
        /// <summary>
        /// Gets or sets what to return.
        /// </summary>
        public ResponseOptionType ResponseOption { get; set; }

        /// <summary>
        /// Gets or sets the query and its parameters.
        /// </summary>
        [XmlElement("AdhocQuery", Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:rim:3.0")]
        public AdhocQueryType AdhocQuery { get; set; }
    }
}
