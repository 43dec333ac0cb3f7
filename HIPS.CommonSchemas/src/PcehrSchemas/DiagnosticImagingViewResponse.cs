using System;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;
using Torvirix.VendorLibrary.PCEHR.DiagnosticImagingReportView;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// The diagnostic imaging report view of a patient's PCEHR.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DiagnosticImagingViewResponse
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
        public diagnosticImagingReportViewResponse DiagnosticImagingReports { get; set; }
    }
}
