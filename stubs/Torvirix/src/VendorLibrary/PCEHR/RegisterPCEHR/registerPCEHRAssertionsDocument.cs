// Stand-in for the Torvirix vendor library (PCEHR): the registerPCEHRAssertionsDocument type of the
// RegisterPCEHR interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.RegisterPCEHR
{
    /// <summary>
    /// The consent to, or opt-out of, one kind of document.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://ns.electronichealth.net.au/svc/PCEHR/PCC/Registration/Request/2012/09/21")]
    public class registerPCEHRAssertionsDocument
    {
        /// <summary>
        /// Gets or sets the kind of document.
        /// </summary>
        public registerPCEHRAssertionsDocumentType type { get; set; }

        /// <summary>
        /// Gets or sets whether the individual consents or opts out.
        /// </summary>
        public registerPCEHRAssertionsDocumentStatus status { get; set; }
    }
}
