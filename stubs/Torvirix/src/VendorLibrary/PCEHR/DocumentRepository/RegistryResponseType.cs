// Stand-in for the Torvirix vendor library (PCEHR): the response of the repository upload.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.DocumentRepository
{
    /// <summary>
    /// The answer of the repository to an upload: the status and the errors.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:rs:3.0")]
    [XmlRoot("RegistryResponse", Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:rs:3.0", IsNullable = false)]
    public class RegistryResponseType
    {
        /// <summary>
        /// Gets or sets the status, a ResponseStatusType URN.
        /// </summary>
        [XmlAttribute]
        public string status { get; set; }

        /// <summary>
        /// Gets or sets the errors; null when there were none.
        /// </summary>
        public RegistryErrorList RegistryErrorList { get; set; }
    }
}
