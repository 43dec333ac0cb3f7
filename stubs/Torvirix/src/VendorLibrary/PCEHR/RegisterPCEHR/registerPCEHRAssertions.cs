// Stand-in for the Torvirix vendor library (PCEHR): the registerPCEHRAssertions type of the
// RegisterPCEHR interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.RegisterPCEHR
{
    /// <summary>
    /// What a registration asserts: the acceptance of the terms and conditions, the
    /// representative's declaration, how the identity verification code reaches the individual, the
    /// consent to kinds of document and the evidence of identity.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://ns.electronichealth.net.au/svc/PCEHR/PCC/Registration/Request/2012/09/21")]
    public class registerPCEHRAssertions
    {
        /// <summary>
        /// Gets or sets whether the individual accepted the terms and conditions.
        /// </summary>
        public bool acceptedTermsAndConditions { get; set; }

        /// <summary>
        /// Gets or sets whether the representative declared being authorised to represent the
        /// dependant.
        /// </summary>
        public bool representativeDeclaration { get; set; }

        /// <summary>
        /// Gets or sets whether <see cref="representativeDeclaration"/> is sent.
        /// </summary>
        [XmlIgnore]
        public bool representativeDeclarationSpecified { get; set; }

        /// <summary>
        /// Gets or sets how the identity verification code reaches the individual.
        /// </summary>
        public registerPCEHRAssertionsIvcCorrespondence ivcCorrespondence { get; set; }

        /// <summary>
        /// Gets or sets the consent to, or opt-out of, each kind of document.
        /// </summary>
        [XmlElement]
        public registerPCEHRAssertionsDocument[] documentConsent { get; set; }

        /// <summary>
        /// Gets or sets the evidence of identity.
        /// </summary>
        public registerPCEHRAssertionsIdentity identity { get; set; }
    }
}
