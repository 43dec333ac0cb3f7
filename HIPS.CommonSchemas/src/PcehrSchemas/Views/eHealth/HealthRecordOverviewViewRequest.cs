using System;
using System.Runtime.Serialization;

namespace HIPS.PcehrSchemas.Views.eHealth
{
    /// <summary>
    /// A request for the health record overview of a patient's PCEHR.
    /// </summary>
    [Serializable]
    [DataContract]
    public class HealthRecordOverviewViewRequest : ViewRequestBase
    {
        /// <summary>
        /// Gets or sets the greatest number of characters of each document's clinical synopsis
        /// that the overview carries.
        /// </summary>
        [DataMember]
        public int ClinicalSynopsisLength { get; set; }
    }
}
