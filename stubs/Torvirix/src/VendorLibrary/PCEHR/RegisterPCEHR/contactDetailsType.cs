// Stand-in for the Torvirix vendor library (PCEHR): the contactDetailsType type of the
// RegisterPCEHR interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.RegisterPCEHR
{
    /// <summary>
    /// An email address or mobile phone number.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://ns.electronichealth.net.au/svc/PCEHR/PCC/Registration/Request/2012/09/21")]
    public class contactDetailsType
    {
        /// <summary>
        /// Gets or sets the email address.
        /// </summary>
        public string emailAddress { get; set; }

        /// <summary>
        /// Gets or sets the mobile phone number.
        /// </summary>
        public string mobilePhoneNumber { get; set; }
    }
}
