using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// A pathology test result: the result, the discipline and when the specimen was collected.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PathologyTestResult
    {
        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        [DataMember]
        public TestResult TestResult { get; set; }

        /// <summary>
        /// Gets or sets the discipline of the test.
        /// </summary>
        [DataMember]
        public PathologyDiscipline PathologyDiscipline { get; set; }

        /// <summary>
        /// Gets or sets when the specimen was collected.
        /// </summary>
        [DataMember]
        public DateTime CollectionDateTime { get; set; }
    }
}
