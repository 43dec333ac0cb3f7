// Stand-in for the Torvirix vendor library (PCEHR): the
// pathologyReportViewResponsePathologyReportPathologyTestResult type of the PathologyReportView
// interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.PathologyReportView
{
    /// <summary>
    /// One test result of a pathology report.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/pathologyReport/1.0")]
    public class pathologyReportViewResponsePathologyReportPathologyTestResult
    {
        /// <summary>
        /// Gets or sets when the specimen was collected (an XML date-time).
        /// </summary>
        public string specimenCollectionDate { get; set; }

        /// <summary>
        /// Gets or sets the pathology discipline of the test.
        /// </summary>
        public CodedType pathologyDiscipline { get; set; }

        /// <summary>
        /// Gets or sets the name of the test.
        /// </summary>
        public CodedType testResultName { get; set; }

        /// <summary>
        /// Gets or sets the status of the result.
        /// </summary>
        public CodedType overallTestResultStatus { get; set; }
    }
}
