// Stand-in for the Torvirix vendor library (PCEHR): the registerPCEHRResponseIndividual type of the
// RegisterPCEHR interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.RegisterPCEHR
{
    /// <summary>
    /// The individual a new PCEHR was registered for.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://ns.electronichealth.net.au/svc/PCEHR/PCC/Registration/Request/2012/09/21")]
    public class registerPCEHRResponseIndividual
    {
        /// <summary>
        /// Gets or sets the individual's IHI, in qualified form.
        /// </summary>
        public string ihiNumber { get; set; }

        /// <summary>
        /// Gets or sets the individual's name as the HI service has it.
        /// </summary>
        public nameTypeSupp name { get; set; }
    }
}
