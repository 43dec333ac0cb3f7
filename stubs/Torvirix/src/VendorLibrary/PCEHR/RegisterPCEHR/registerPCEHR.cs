// Stand-in for the Torvirix vendor library (PCEHR): the request of the registerPCEHR service.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.RegisterPCEHR
{
    /// <summary>
    /// A request to register an individual for a PCEHR. The individual is the one whose IHI is in
    /// the request header or, when the header has none, the one the individual's demographics
    /// identify.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://ns.electronichealth.net.au/svc/PCEHR/PCC/Registration/Request/2012/09/21")]
    [XmlRoot(Namespace = "http://ns.electronichealth.net.au/svc/PCEHR/PCC/Registration/Request/2012/09/21", IsNullable = false)]
    public class registerPCEHR
    {
        /// <summary>
        /// Gets or sets the individual's demographics; sent when the header has no IHI.
        /// </summary>
        public registerPCEHRIndividual individual { get; set; }

        /// <summary>
        /// Gets or sets the representative who registers a dependant; null for an individual who
        /// registers alone.
        /// </summary>
        public registerPCEHRRepresentative representative { get; set; }

        /// <summary>
        /// Gets or sets what the registration asserts.
        /// </summary>
        public registerPCEHRAssertions assertions { get; set; }
    }
}
