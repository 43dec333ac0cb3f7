namespace HIPS.PcehrDataStore.Schemas.Enumerators
{
    /// <summary>
    /// The operation of a PCEHR queue item; stored as QueueOperationId.
    /// </summary>
    public enum QueueOperation
    {
        /// <summary>
        /// Upload a new document, or a new version of a document set, to the PCEHR.
        /// </summary>
        UploadOrSupersedeDocument = 1,

        RemoveDocument = 2,

        /// <summary>
        /// Make and upload the CDA document of a received pathology or diagnostic imaging HL7
        /// report.
        /// </summary>
        HL7ReportUpload = 3
    }
}
