namespace HIPS.PcehrDataStore.Schemas.Enumerators
{
    /// <summary>
    /// The status of a patient's IHI as the HI Service or the local checks left it; stored as
    /// IhiStatusId.
    /// </summary>
    public enum IhiStatus
    {
        Active = 1,

        Deceased = 2,

        Retired = 3,

        Expired = 4,

        /// <summary>
        /// The IHI was replaced by another after a duplicate was resolved.
        /// </summary>
        Resolved = 5,

        /// <summary>
        /// No status has been set yet.
        /// </summary>
        Unknown = 6,

        /// <summary>
        /// The IHI is also held by another patient master.
        /// </summary>
        DuplicateIhi = 7,

        /// <summary>
        /// Another patient master has the same demographics and may be the same person.
        /// </summary>
        DuplicatePatient = 8,

        /// <summary>
        /// The lookup gave an IHI other than the one stored; the stored IHI is kept until the
        /// conflict is resolved.
        /// </summary>
        MergeConflict = 9,

        /// <summary>
        /// The HI Service could not be reached; the IHI is revalidated later.
        /// </summary>
        ServiceUnavailable = 10,

        /// <summary>
        /// The Medicare or DVA number changed and the lookup with the new number did not give the
        /// same IHI.
        /// </summary>
        MedicareDvaChangeMismatch = 11,

        /// <summary>
        /// The IHI's details do not match the patient's; the IHI is not used.
        /// </summary>
        DemographicMismatch = 12
    }
}
