using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// A result of a test or examination as a report gives it: its names, status, time and
    /// reporting author.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TestResult
    {
        /// <summary>
        /// Gets or sets the main name of the result.
        /// </summary>
        [DataMember]
        public TestResultName PrimaryName { get; set; }

        /// <summary>
        /// Gets or sets the other names of the result.
        /// </summary>
        [DataMember]
        public TestResultName[] AlternateNames { get; set; }

        /// <summary>
        /// Gets or sets the HL7 result status code, such as F for final.
        /// </summary>
        [DataMember]
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets when the observation was made.
        /// </summary>
        [DataMember]
        public DateTime ObservationDateTime { get; set; }

        /// <summary>
        /// Gets or sets the name of the provider who reported the result.
        /// </summary>
        [DataMember]
        public string ReportingAuthorForTestResult { get; set; }
    }
}
