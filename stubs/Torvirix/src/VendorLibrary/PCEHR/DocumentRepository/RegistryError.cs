// Stand-in for the Torvirix vendor library (PCEHR): the RegistryError type of the
// DocumentRepository interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.DocumentRepository
{
    /// <summary>
    /// An error of a registry or repository answer.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:rs:3.0")]
    public class RegistryError
    {
        /// <summary>
        /// Gets or sets the description of the error, starting with its code.
        /// </summary>
        [XmlAttribute]
        public string codeContext { get; set; }

        /// <summary>
        /// Gets or sets the code of the error.
        /// </summary>
        [XmlAttribute]
        public string errorCode { get; set; }

        /// <summary>
        /// Gets or sets the severity, an ErrorSeverityType URN.
        /// </summary>
        [XmlAttribute]
        public string severity { get; set; }

        /// <summary>
        /// Gets or sets where the error arose.
        /// </summary>
        [XmlAttribute]
        public string location { get; set; }
    }
}
