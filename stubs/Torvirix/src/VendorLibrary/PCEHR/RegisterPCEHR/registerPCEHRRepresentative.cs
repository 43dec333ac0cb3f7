// Stand-in for the Torvirix vendor library (PCEHR): the registerPCEHRRepresentative type of the
// RegisterPCEHR interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.RegisterPCEHR
{
    /// <summary>
    /// The representative who registers a dependant.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://ns.electronichealth.net.au/svc/PCEHR/PCC/Registration/Request/2012/09/21")]
    public class registerPCEHRRepresentative
    {
        /// <summary>
        /// Gets or sets the representative's demographics.
        /// </summary>
        public registerPCEHRRepresentativeDemographics demographics { get; set; }
    }
}
