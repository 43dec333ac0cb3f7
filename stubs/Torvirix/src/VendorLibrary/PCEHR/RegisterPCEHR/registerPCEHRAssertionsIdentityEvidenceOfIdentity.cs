// Stand-in for the Torvirix vendor library (PCEHR): the
// registerPCEHRAssertionsIdentityEvidenceOfIdentity type of the RegisterPCEHR interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.RegisterPCEHR
{
    /// <summary>
    /// The document that proved the individual's identity.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://ns.electronichealth.net.au/svc/PCEHR/PCC/Registration/Request/2012/09/21")]
    public class registerPCEHRAssertionsIdentityEvidenceOfIdentity
    {
        /// <summary>
        /// Gets or sets the kind of document.
        /// </summary>
        public registerPCEHRAssertionsIdentityEvidenceOfIdentityType type { get; set; }
    }
}
