// Stand-in for the Torvirix vendor library (PCEHR): the contactDetailsDT type of the
// HealthRecordOverview interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// A phone number, email address or other contact detail.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    public class contactDetailsDT
    {
        /// <summary>
        /// Gets or sets the use of the contact detail.
        /// </summary>
        public string use { get; set; }

        /// <summary>
        /// Gets or sets the contact detail.
        /// </summary>
        public string value { get; set; }
    }
}
