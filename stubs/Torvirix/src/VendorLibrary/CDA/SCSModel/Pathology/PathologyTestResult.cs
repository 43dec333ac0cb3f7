// Stand-in for the Torvirix vendor library (CDA model): one test result of a pathology result
// report.
using Torvirix.VendorLibrary.CDA.Common.Enums;
using Torvirix.VendorLibrary.Common;

namespace Torvirix.VendorLibrary.CDA.SCSModel.Pathology
{
    /// <summary>
    /// A pathology test result.
    /// </summary>
    public class PathologyTestResult
    {
        /// <summary>The name of the test.</summary>
        public ICodableText TestResultName { get; set; }

        /// <summary>The pathology discipline (diagnostic service) that performed the test.</summary>
        public DiagnosticService? PathologyDiscipline { get; set; }

        /// <summary>The status of the result.</summary>
        public ICodableText OverallTestResultStatus { get; set; }

        /// <summary>When the result was observed.</summary>
        public ISO8601DateTime ObservationDateTime { get; set; }

        /// <summary>The name of the pathologist who reported the result.</summary>
        public string ReportingPathologistForTestResult { get; set; }

        /// <summary>The specimen tested.</summary>
        public TestSpecimenDetail TestSpecimenDetail { get; set; }
    }
}
