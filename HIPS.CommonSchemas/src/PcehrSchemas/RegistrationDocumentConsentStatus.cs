namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// Whether a patient consents to, or opts out of, a kind of document on the PCEHR.
    /// </summary>
    public enum RegistrationDocumentConsentStatus
    {
        /// <summary>
        /// The documents may be added to the record.
        /// </summary>
        Consent,

        /// <summary>
        /// The documents may not be added to the record.
        /// </summary>
        Opt_Out
    }
}
