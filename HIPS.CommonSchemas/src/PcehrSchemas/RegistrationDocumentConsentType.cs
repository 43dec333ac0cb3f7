namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// A kind of document that a patient registering for a PCEHR consents to, or opts out of,
    /// having on the record.
    /// </summary>
    public enum RegistrationDocumentConsentType
    {
        /// <summary>
        /// Data of the Australian Organ Donor Register.
        /// </summary>
        AustralianOrganDonorRegistrationData,

        /// <summary>
        /// Data of the Australian Childhood Immunisation Register.
        /// </summary>
        AustralianChildhoodImmunisationRegister,

        /// <summary>
        /// Medicare Benefits Schedule claims.
        /// </summary>
        MedicareBenefitsSchedule,

        /// <summary>
        /// Medicare Benefits Schedule claims made before the registration.
        /// </summary>
        MbsPastAssimilation,

        /// <summary>
        /// Pharmaceutical Benefits Scheme claims.
        /// </summary>
        PharmaceuticalBenefitsSchedule,

        /// <summary>
        /// Pharmaceutical Benefits Scheme claims made before the registration.
        /// </summary>
        PbsPastAssimilation
    }
}
