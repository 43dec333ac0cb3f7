// Stand-in for the Torvirix vendor library (PCEHR): the registerPCEHRIndividual type of the
// RegisterPCEHR interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.RegisterPCEHR
{
    /// <summary>
    /// The individual to register.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://ns.electronichealth.net.au/svc/PCEHR/PCC/Registration/Request/2012/09/21")]
    public class registerPCEHRIndividual
    {
        /// <summary>
        /// Gets or sets the individual's demographics.
        /// </summary>
        public registerPCEHRIndividualDemographics demographics { get; set; }
    }
}
