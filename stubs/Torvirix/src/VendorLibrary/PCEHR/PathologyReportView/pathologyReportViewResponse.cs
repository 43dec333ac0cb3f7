// Stand-in for the Torvirix vendor library (PCEHR): the pathology report view.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.PathologyReportView
{
    /// <summary>
    /// The pathology report view: the individual and the pathology reports of the period asked for,
    /// newest first.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/pathologyReport/1.0")]
    [XmlRoot(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/pathologyReport/1.0", IsNullable = false)]
    public class pathologyReportViewResponse
    {
        /// <summary>
        /// Gets or sets the metadata of the view.
        /// </summary>
        public pathologyReportViewResponseViewMetadata viewMetadata { get; set; }

        /// <summary>
        /// Gets or sets the pathology reports.
        /// </summary>
        [XmlElement]
        public pathologyReportViewResponsePathologyReport[] pathologyReport { get; set; }
    }
}
