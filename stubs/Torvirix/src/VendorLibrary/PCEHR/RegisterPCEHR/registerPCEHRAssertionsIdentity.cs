// Stand-in for the Torvirix vendor library (PCEHR): the registerPCEHRAssertionsIdentity type of the
// RegisterPCEHR interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.RegisterPCEHR
{
    /// <summary>
    /// The evidence of the individual's identity.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://ns.electronichealth.net.au/svc/PCEHR/PCC/Registration/Request/2012/09/21")]
    public class registerPCEHRAssertionsIdentity
    {
        /// <summary>
        /// Gets or sets the document that proved the identity.
        /// </summary>
        public registerPCEHRAssertionsIdentityEvidenceOfIdentity evidenceOfIdentity { get; set; }

        /// <summary>
        /// Gets or sets the indigenous status the individual states.
        /// </summary>
        public registerPCEHRAssertionsIdentityIndigenousStatus indigenousStatus { get; set; }

        /// <summary>
        /// Gets or sets the signed consent form, if any.
        /// </summary>
        public byte[] signedConsentForm { get; set; }
    }
}
