using System;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// The outcome of a request to gain access to a patient's PCEHR.
    /// </summary>
    [Serializable]
    [DataContract]
    public class GainPcehrAccessResponse
    {
        /// <summary>
        /// Gets or sets the outcome of the request.
        /// </summary>
        [DataMember]
        public HipsResponse HipsResponse { get; set; }
    }
}
