// Stand-in for the Torvirix vendor library (PCEHR): the individualTypeSupp type of the
// HealthRecordOverview interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// The demographics of the individual whose PCEHR the view is of.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    public class individualTypeSupp
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public nameTypeSupp name { get; set; }

        /// <summary>
        /// Gets or sets the sex.
        /// </summary>
        public sex sex { get; set; }

        /// <summary>
        /// Gets or sets the date of birth.
        /// </summary>
        [XmlElement(DataType = "date")]
        public DateTime dateOfBirth { get; set; }
    }
}
