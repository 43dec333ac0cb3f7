// Stand-in for the Torvirix vendor library (PCEHR): the registerPCEHRAssertionsDocumentStatus
// values of the RegisterPCEHR interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.RegisterPCEHR
{
    /// <summary>
    /// Whether an individual consents to, or opts out of, a kind of document.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://ns.electronichealth.net.au/svc/PCEHR/PCC/Registration/Request/2012/09/21")]
    public enum registerPCEHRAssertionsDocumentStatus
    {
        /// <summary>
        /// The documents may be added.
        /// </summary>
        [XmlEnum("Consent")]
        CONSENT,

        /// <summary>
        /// The documents may not be added.
        /// </summary>
        [XmlEnum("OptOut")]
        OPTOUT
    }
}
