namespace HIPS.PcehrDataStore.Schemas.Enumerators
{
    /// <summary>
    /// The record status the HI Service gives an IHI; stored as IhiRecordStatusId.
    /// </summary>
    public enum IhiRecordStatus
    {
        Verified = 1,

        Unverified = 2,

        Provisional = 3,

        /// <summary>
        /// No record status has been set yet.
        /// </summary>
        Unknown = 4
    }
}
