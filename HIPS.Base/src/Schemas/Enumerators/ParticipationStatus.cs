namespace HIPS.Base.Schemas.Enumerators
{
    /// <summary>
    /// How far a patient takes part in the PCEHR system, as worked out from the advertised and
    /// disclosed flags held for the patient.
    /// </summary>
    public enum ParticipationStatus
    {
        /// <summary>
        /// The patient has disclosed the existence of a PCEHR to the facility, so documents may be
        /// uploaded.
        /// </summary>
        PcehrPermitsDisclose,

        /// <summary>
        /// The PCEHR system advertises a record for the patient; the facility is to give the
        /// patient its informing materials.
        /// </summary>
        InformingMaterialsServed,

        /// <summary>
        /// No PCEHR is advertised for the patient and none was disclosed.
        /// </summary>
        NoPcehrFound,

        /// <summary>
        /// The patient's local IHI information is not valid, so no status can be worked out.
        /// </summary>
        UnableToDetermineInitialParticipationStatus,

        /// <summary>
        /// In patient lists: the patient has an active IHI and neither flag is set.
        /// </summary>
        Participating,

        /// <summary>
        /// In patient lists: the patient has an active IHI and the PCEHR system advertises a
        /// record.
        /// </summary>
        ParticipatingDisclosed,

        /// <summary>
        /// In patient lists: the patient has an active IHI and disclosed a PCEHR to the facility.
        /// </summary>
        ParticipatingDeclared,

        /// <summary>
        /// In patient lists: the patient has no active IHI, so participation is not known.
        /// </summary>
        UndefinedError
    }
}
