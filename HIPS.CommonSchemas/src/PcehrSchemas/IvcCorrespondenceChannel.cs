namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// How the identity verification code of a new PCEHR reaches the patient.
    /// </summary>
    public enum IvcCorrespondenceChannel
    {
        /// <summary>
        /// No channel was chosen.
        /// </summary>
        NotSpecified,

        /// <summary>
        /// By email.
        /// </summary>
        Email,

        /// <summary>
        /// Through the healthcare provider that registers the patient.
        /// </summary>
        HealthcareProvider,

        /// <summary>
        /// By a phone call.
        /// </summary>
        PhoneCall,

        /// <summary>
        /// Through a public nominated service provider.
        /// </summary>
        PublicNominatedServiceProvider,

        /// <summary>
        /// By SMS to a mobile phone.
        /// </summary>
        SMS
    }
}
