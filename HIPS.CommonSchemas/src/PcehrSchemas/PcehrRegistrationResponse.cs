using System;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// The outcome of registering a patient for a PCEHR.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PcehrRegistrationResponse
    {
        /// <summary>
        /// Gets or sets the outcome of the request.
        /// </summary>
        [DataMember]
        public HipsResponse HipsResponse { get; set; }

        /// <summary>
        /// Gets or sets the patient's master record id, so that a request that did not match the
        /// patient can be repeated for that record.
        /// </summary>
        [DataMember]
        public int PatientMasterId { get; set; }
    }
}
