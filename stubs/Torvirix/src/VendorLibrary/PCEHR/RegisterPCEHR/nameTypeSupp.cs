// Stand-in for the Torvirix vendor library (PCEHR): the nameTypeSupp type of the RegisterPCEHR
// interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.RegisterPCEHR
{
    /// <summary>
    /// A person's name.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://ns.electronichealth.net.au/svc/PCEHR/PCC/Registration/Request/2012/09/21")]
    public class nameTypeSupp
    {
        /// <summary>
        /// Gets or sets the given names.
        /// </summary>
        [XmlElement]
        public string[] givenName { get; set; }

        /// <summary>
        /// Gets or sets the family name.
        /// </summary>
        public string familyName { get; set; }
    }
}
