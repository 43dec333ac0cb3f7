using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.Pcehr
{
    /// <summary>
    /// A pathology report as the PCEHR pathology report view shows it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PathologyReportView
    {
        /// <summary>
        /// Gets or sets when the report was made available to the patient.
        /// </summary>
        [DataMember]
        public DateTime DateAvailableToConsumer { get; set; }

        /// <summary>
        /// Gets or sets the test results of the report.
        /// </summary>
        [DataMember]
        public List<PathologyTestView> TestResults { get; set; }
    }
}
