namespace HIPS.PcehrDataStore.Schemas.Enumerators
{
    /// <summary>
    /// The status of a PCEHR queue item or a received HL7 message; stored as QueueStatusId.
    /// </summary>
    public enum QueueStatus
    {
        Failed = 1,

        Complete = 2,

        /// <summary>
        /// Waiting to be processed.
        /// </summary>
        Pending = 3,

        /// <summary>
        /// Being processed.
        /// </summary>
        Processing = 4
    }
}
