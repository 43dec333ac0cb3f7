namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// The state of a locally uploaded document version, from its queued upload or removal and
    /// its stored status.
    /// </summary>
    public enum LocalDocumentStatus
    {
        /// <summary>
        /// The state could not be worked out.
        /// </summary>
        None,

        /// <summary>
        /// The document was uploaded.
        /// </summary>
        Success,

        /// <summary>
        /// The upload failed.
        /// </summary>
        Failed,

        /// <summary>
        /// The upload is waiting on the queue.
        /// </summary>
        Pending,

        /// <summary>
        /// The document was removed.
        /// </summary>
        RemoveSuccess,

        /// <summary>
        /// The removal failed.
        /// </summary>
        RemoveFailed,

        /// <summary>
        /// The removal is waiting on the queue.
        /// </summary>
        RemovePending
    }
}
