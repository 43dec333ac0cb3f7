// Stand-in for the Torvirix vendor library (PCEHR): the response of the registry stored query.
using System;
using System.Xml.Serialization;
using Torvirix.VendorLibrary.PCEHR.DocumentRepository;

namespace Torvirix.VendorLibrary.PCEHR.ListDocuments
{
    /// <summary>
    /// The answer of a registry stored query: the status, the registry entries found and the
    /// errors.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:query:3.0")]
    [XmlRoot(Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:query:3.0", IsNullable = false)]
    public class AdhocQueryResponse
    {
        /// <summary>
        /// Gets or sets the status of the answer, a ResponseStatusType URN.
        /// </summary>
        [XmlAttribute]
        public string status { get; set; }

        /// <summary>
        /// Gets or sets the registry entries found.
        /// </summary>
        [XmlElement("RegistryObjectList", Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:rim:3.0")]
        public RegistryObjectListType RegistryObjectList { get; set; }

        /// <summary>
        /// Gets or sets the errors; null when there were none.
        /// </summary>
        [XmlElement("RegistryErrorList", Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:rs:3.0")]
        public RegistryErrorList RegistryErrorList { get; set; }
    }
}
