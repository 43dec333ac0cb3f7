using System;
using System.Runtime.Serialization;

namespace HIPS.PcehrSchemas.Views.eHealth
{
    /// <summary>
    /// A request for the pathology report view of a patient's PCEHR: the pathology reports of a period.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PathologyReportViewRequest : ViewRequestBase
    {
        /// <summary>
        /// Gets or sets the start of the period.
        /// </summary>
        [DataMember]
        public DateTime FromDate { get; set; }

        /// <summary>
        /// Gets or sets the end of the period.
        /// </summary>
        [DataMember]
        public DateTime ToDate { get; set; }
    }
}
