// Stand-in for the Torvirix vendor library (PCEHR): the pathologyReportInformationDT type of the
// PathologyReportView interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.PathologyReportView
{
    /// <summary>
    /// The details of a pathology report.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/pathologyReport/1.0")]
    public class pathologyReportInformationDT
    {
        /// <summary>
        /// Gets or sets when the report's document took effect (an XML date-time).
        /// </summary>
        public string CDAeffectiveTime { get; set; }

        /// <summary>
        /// Gets or sets when the report was written (an XML date-time).
        /// </summary>
        public string dateTimeReportAuthored { get; set; }

        /// <summary>
        /// Gets or sets when the report was authorised (an XML date-time).
        /// </summary>
        public string dateTimeAuthorisation { get; set; }

        /// <summary>
        /// Gets or sets the pathology service's own identifier of the report.
        /// </summary>
        public string pathologistLocalReportId { get; set; }

        /// <summary>
        /// Gets or sets the name of the report.
        /// </summary>
        public string reportName { get; set; }

        /// <summary>
        /// Gets or sets the status of the report.
        /// </summary>
        public CodedType reportStatus { get; set; }

        /// <summary>
        /// Gets or sets the unique id of the report's document on the PCEHR.
        /// </summary>
        public string documentID { get; set; }

        /// <summary>
        /// Gets or sets the link that retrieves the report's document.
        /// </summary>
        public string documentLink { get; set; }
    }
}
