// Stand-in for the Torvirix vendor library (PCEHR): the request of the pathology report view.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.PathologyReportView
{
    /// <summary>
    /// A request for the pathology report view: the pathology reports of a period on the PCEHR of
    /// the IHI in the request header.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/pathologyReport/1.0")]
    [XmlRoot(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/pathologyReport/1.0", IsNullable = false)]
    public class pathologyReportView
    {
        /// <summary>
        /// Gets or sets the start of the period.
        /// </summary>
        public DateTime fromDate { get; set; }

        /// <summary>
        /// Gets or sets the end of the period.
        /// </summary>
        public DateTime toDate { get; set; }

        /// <summary>
        /// Gets or sets the version of the view asked for.
        /// </summary>
        public string versionNumber { get; set; }
    }
}
