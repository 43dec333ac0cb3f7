// Stand-in for the Torvirix vendor library (PCEHR): the informationAvailableDT type of the
// HealthRecordOverview interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// Whether a part of the overview holds information and, when that is unknown, why.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    public class informationAvailableDT
    {
        /// <summary>
        /// Gets or sets whether there is information.
        /// </summary>
        public bool value { get; set; }

        /// <summary>
        /// Gets or sets why it is unknown whether there is information.
        /// </summary>
        public informationAvailableDTFlavor flavor { get; set; }

        /// <summary>
        /// Gets or sets whether <see cref="flavor"/> is sent.
        /// </summary>
        [XmlIgnore]
        public bool flavorSpecified { get; set; }
    }
}
