using System;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;
using Torvirix.VendorLibrary.PCEHR.PathologyReportView;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// The pathology report view of a patient's PCEHR.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PathologyViewResponse
    {
        /// <summary>
        /// Gets or sets the outcome of the request.
        /// </summary>
        [DataMember]
        public HipsResponse HipsResponse { get; set; }

        /// <summary>
        /// Gets or sets the view; set only when the request succeeded.
        /// </summary>
        [DataMember]
        public pathologyReportViewResponse PathologyReports { get; set; }
    }
}
