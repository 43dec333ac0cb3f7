using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO
{
    /// <summary>
    /// Whether a patient's PCEHR is advertised, as last recorded locally.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class IsPcehrAdvertisedLocal
    {
        /// <summary>
        /// Gets or sets whether the patient has an advertised PCEHR.
        /// </summary>
        [DataMember]
        public bool PcehrExists { get; set; }

        /// <summary>
        /// Gets or sets whether an access code is needed to open the record.
        /// </summary>
        [DataMember]
        public AccessCodeRequired AccessCodeRequired { get; set; }
    }
}
