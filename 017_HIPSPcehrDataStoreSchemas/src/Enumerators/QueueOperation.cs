namespace HIPS.PcehrDataStore.Schemas.Enumerators
{
    /// <summary>
    /// The operation of a PCEHR queue item; stored as QueueOperationId.
    /// </summary>
    public enum QueueOperation
    {
        RemoveDocument = 2,

        /// <summary>
        /// Make and upload the CDA document of a received pathology or diagnostic imaging HL7
        /// report.
        /// </summary>
        HL7ReportUpload = 3
    }
}
