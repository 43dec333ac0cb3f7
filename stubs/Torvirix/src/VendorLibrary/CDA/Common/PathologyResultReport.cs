// Stand-in for the Torvirix vendor library (CDA model): the model of a pathology result report.
using System.Collections.Generic;
using Torvirix.VendorLibrary.CDA.SCSModel;
using Torvirix.VendorLibrary.CDA.SCSModel.Common;
using Torvirix.VendorLibrary.CDA.SCSModel.Common.Entities;
using Torvirix.VendorLibrary.CDA.SCSModel.Pathology;

namespace Torvirix.VendorLibrary.CDA.Common
{
    /// <summary>
    /// A pathology result report: the header, the test results, and the report itself as the
    /// attached document (its PDF).
    /// </summary>
    public class PathologyResultReport : BaseCDAModel
    {
        /// <summary>
        /// The test results.
        /// </summary>
        public List<PathologyTestResult> PathologyTestResults { get; set; }

        /// <summary>
        /// The status of the report as a whole.
        /// </summary>
        public ICodableText ReportStatus { get; set; }

        /// <summary>
        /// The provider who requested the tests.
        /// </summary>
        public Practitioner Requester { get; set; }

        /// <summary>
        /// The requester's (placer) order number.
        /// </summary>
        public string OrderIdentifier { get; set; }

        /// <summary>
        /// The names of the tests requested, as text.
        /// </summary>
        public string RequestedTestName { get; set; }

        /// <summary>
        /// Text shown with the attached report.
        /// </summary>
        public string NarrativeText { get; set; }

        /// <summary>
        /// Further attached files beside the report.
        /// </summary>
        public List<ExternalData> Attachments { get; set; }
    }
}
