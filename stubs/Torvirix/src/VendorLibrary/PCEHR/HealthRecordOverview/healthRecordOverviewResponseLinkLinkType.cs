// Stand-in for the Torvirix vendor library (PCEHR): the healthRecordOverviewResponseLinkLinkType
// values of the HealthRecordOverview interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// The views a link of the health record overview leads to.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    public enum healthRecordOverviewResponseLinkLinkType
    {
        /// <summary>
        /// The list of documents.
        /// </summary>
        DocumentList,

        /// <summary>
        /// The pathology report view.
        /// </summary>
        PathologyReportView,

        /// <summary>
        /// The diagnostic imaging report view.
        /// </summary>
        DiagnosticImagingReportView
    }
}
