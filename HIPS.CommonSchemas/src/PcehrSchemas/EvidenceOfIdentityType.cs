namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// The document that proved the identity of a patient registering for a PCEHR. Zero is the
    /// unset value.
    /// </summary>
    public enum EvidenceOfIdentityType
    {
        /// <summary>
        /// A birth certificate.
        /// </summary>
        BirthCertificate = 1,

        /// <summary>
        /// A driver's licence.
        /// </summary>
        DriversLicence,

        /// <summary>
        /// A Medicare card.
        /// </summary>
        MedicareCard,

        /// <summary>
        /// An Australian passport.
        /// </summary>
        AusPass,

        /// <summary>
        /// A Department of Veterans' Affairs card.
        /// </summary>
        DVACard,

        /// <summary>
        /// A concession card.
        /// </summary>
        ConcessionaryCard,

        /// <summary>
        /// A refugee card.
        /// </summary>
        RefugeeCard,

        /// <summary>
        /// An ImmiCard.
        /// </summary>
        ImmiCard,

        /// <summary>
        /// A foreign passport or other travel document.
        /// </summary>
        PassportOrOtherTravelDocument,

        /// <summary>
        /// Another document.
        /// </summary>
        Other
    }
}
