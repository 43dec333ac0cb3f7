// Stand-in for the Torvirix vendor library (PCEHR): the SubmitObjectsRequest type of the
// DocumentRepository interface.
using System;
using System.Xml.Serialization;
using Torvirix.VendorLibrary.PCEHR.ListDocuments;

namespace Torvirix.VendorLibrary.PCEHR.DocumentRepository
{
    /// <summary>
    /// The registry entries of a submission.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:lcm:3.0")]
    public class SubmitObjectsRequest
    {
        /// <summary>
        /// Gets or sets the entries.
        /// </summary>
        [XmlElement("RegistryObjectList", Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:rim:3.0")]
        public RegistryObjectListType RegistryObjectList { get; set; }
    }
}
