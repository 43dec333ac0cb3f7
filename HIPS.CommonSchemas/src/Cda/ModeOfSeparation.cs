namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// How a patient left the hospital at the end of an episode of care.
    /// </summary>
    public enum ModeOfSeparation
    {
        /// <summary>
        /// No mode of separation is given.
        /// </summary>
        None,

        /// <summary>
        /// Transferred to another acute hospital.
        /// </summary>
        AcuteHospital,

        /// <summary>
        /// Transferred to a residential aged care service.
        /// </summary>
        AgedCareService,

        /// <summary>
        /// Transferred to a psychiatric hospital.
        /// </summary>
        PsychiatricHospital,

        /// <summary>
        /// Transferred to other health care accommodation.
        /// </summary>
        OtherHealthCareAccommodation,

        /// <summary>
        /// A statistical discharge for a change of care type.
        /// </summary>
        StatisticalDischargeTypeChange,

        /// <summary>
        /// Left against medical advice or was discharged at own risk.
        /// </summary>
        LeftAgainstMedicalAdvice,

        /// <summary>
        /// A statistical discharge from leave.
        /// </summary>
        StatisticalDischargeFromLeave,

        /// <summary>
        /// Died.
        /// </summary>
        Died,

        /// <summary>
        /// Went home or to other usual residence.
        /// </summary>
        Home
    }
}
