using System;
using System.Runtime.Serialization;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// A patient's consent to, or opt-out of, one kind of document on a new PCEHR.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RegistrationDocumentConsent
    {
        /// <summary>
        /// Gets or sets the kind of document.
        /// </summary>
        [DataMember]
        public RegistrationDocumentConsentType DocumentConsentType { get; set; }

        /// <summary>
        /// Gets or sets whether the patient consents to it or opts out of it.
        /// </summary>
        [DataMember]
        public RegistrationDocumentConsentStatus DocumentConsentStatus { get; set; }
    }
}
