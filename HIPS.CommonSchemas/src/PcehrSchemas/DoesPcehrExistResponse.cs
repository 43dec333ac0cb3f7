using System;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;
using Torvirix.VendorLibrary.PCEHR.DoesPCEHRExist;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// Whether a patient has a PCEHR that is advertised to the organisation, and what the
    /// organisation needs to gain access to it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DoesPcehrExistResponse
    {
        /// <summary>
        /// Gets or sets the outcome of the check.
        /// </summary>
        [DataMember]
        public HipsResponse HipsResponse { get; set; }

        /// <summary>
        /// Gets or sets whether the patient has an advertised PCEHR; null when it could not be
        /// found out.
        /// </summary>
        [DataMember]
        public bool? PcehrExists { get; set; }

        /// <summary>
        /// Gets or sets whether the organisation needs an access code, needs no code, or already
        /// has access.
        /// </summary>
        [DataMember]
        public doesPCEHRExistResponseAccessCodeRequired AccessCodeRequired { get; set; }
    }
}
