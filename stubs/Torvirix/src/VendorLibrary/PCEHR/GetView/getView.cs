// Stand-in for the Torvirix vendor library (PCEHR): the request of the getView service.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.GetView
{
    /// <summary>
    /// A request for a view of the PCEHR of the IHI in the request header. The view asked for, and
    /// its parameters, is one of the view request types.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/getView/1.0")]
    [XmlRoot(Namespace = "http://www.torvirix.gov.au/schema/pcehr/getView/1.0", IsNullable = false)]
    public class getView
    {
        /// <summary>
        /// Gets or sets the view asked for: a pathologyReportView, diagnosticImagingReportView,
        /// healthRecordOverview or prescriptionAndDispenseView.
        /// </summary>
        [XmlElement("pathologyReportView", typeof(PathologyReportView.pathologyReportView), Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/pathologyReport/1.0")]
        [XmlElement("diagnosticImagingReportView", typeof(DiagnosticImagingReportView.diagnosticImagingReportView), Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/diagnosticImagingReport/1.0")]
        [XmlElement("healthRecordOverview", typeof(HealthRecordOverview.healthRecordOverview), Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
        [XmlElement("prescriptionAndDispenseView", typeof(prescriptionAndDispenseView))]
        public object view { get; set; }
    }
}
