// Stand-in for the Torvirix vendor library (PCEHR): the pathologyReportViewResponsePathologyReport
// type of the PathologyReportView interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.PathologyReportView
{
    /// <summary>
    /// One pathology report in the view.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/pathologyReport/1.0")]
    public class pathologyReportViewResponsePathologyReport
    {
        /// <summary>
        /// Gets or sets when the report was made available to the individual (an XML date-time).
        /// </summary>
        public string dateAvailableToConsumer { get; set; }

        /// <summary>
        /// Gets or sets the report.
        /// </summary>
        public pathologyReportInformationDT reportInformation { get; set; }

        /// <summary>
        /// Gets or sets the author of the report's document.
        /// </summary>
        public providerInformationDT clinicalDocumentAuthor { get; set; }

        /// <summary>
        /// Gets or sets the pathologist who reported.
        /// </summary>
        public providerInformationDT reportingPathologistInformation { get; set; }

        /// <summary>
        /// Gets or sets the provider who asked for the tests.
        /// </summary>
        public requesterInformationDT testRequesterInformation { get; set; }

        /// <summary>
        /// Gets or sets the test results of the report.
        /// </summary>
        [XmlElement]
        public pathologyReportViewResponsePathologyReportPathologyTestResult[] pathologyTestResult { get; set; }
    }
}
