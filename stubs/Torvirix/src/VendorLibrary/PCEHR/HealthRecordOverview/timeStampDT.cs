// Stand-in for the Torvirix vendor library (PCEHR): the timeStampDT type of the
// HealthRecordOverview interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// A point in time or an interval (XML date-times).
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    public class timeStampDT
    {
        /// <summary>
        /// Gets or sets the point in time.
        /// </summary>
        public string value { get; set; }

        /// <summary>
        /// Gets or sets the start of the interval.
        /// </summary>
        public string low { get; set; }

        /// <summary>
        /// Gets or sets the end of the interval.
        /// </summary>
        public string high { get; set; }

        /// <summary>
        /// Gets or sets the length of the interval.
        /// </summary>
        public string width { get; set; }

        /// <summary>
        /// Gets or sets the middle of the interval.
        /// </summary>
        public string centre { get; set; }
    }
}
