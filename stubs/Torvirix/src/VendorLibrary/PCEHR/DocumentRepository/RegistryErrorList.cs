// Stand-in for the Torvirix vendor library (PCEHR): the error list of the registry and repository
// answers.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.DocumentRepository
{
    /// <summary>
    /// The errors of a registry or repository answer.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "urn:oasis:names:tc:ebxml-regrep:xsd:rs:3.0")]
    public class RegistryErrorList
    {
        /// <summary>
        /// Gets or sets the highest severity of the errors, an ErrorSeverityType URN.
        /// </summary>
        [XmlAttribute]
        public string highestSeverity { get; set; }

        /// <summary>
        /// Gets or sets the errors.
        /// </summary>
        [XmlElement]
        public RegistryError[] RegistryError { get; set; }
    }
}
