using System;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;
using Torvirix.VendorLibrary.PCEHR.HealthRecordOverview;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// The health record overview of a patient's PCEHR.
    /// </summary>
    [Serializable]
    [DataContract]
    public class HealthRecordOverviewViewResponse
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
        public healthRecordOverviewResponse HealthRecordOverview { get; set; }
    }
}
