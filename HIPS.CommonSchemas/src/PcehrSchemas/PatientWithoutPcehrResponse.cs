using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// The patients of a hospital, or of all hospitals, who have no PCEHR.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PatientWithoutPcehrResponse
    {
        /// <summary>
        /// Gets or sets the outcome of the request.
        /// </summary>
        [DataMember]
        public HipsResponse HipsResponse { get; set; }

        /// <summary>
        /// Gets or sets the patients found, each with the details of their latest episode.
        /// </summary>
        [DataMember]
        public List<PatientInHospital> PatientWithoutPcehrList { get; set; }
    }
}
