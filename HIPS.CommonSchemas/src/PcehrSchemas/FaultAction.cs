namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// What to do after a call to the PCEHR, from the codes and messages of its answer or fault.
    /// </summary>
    public enum FaultAction
    {
        /// <summary>
        /// The answer was not recognised.
        /// </summary>
        Unknown,

        /// <summary>
        /// The call succeeded.
        /// </summary>
        Success,

        /// <summary>
        /// The call completed with a warning (for example the document was already uploaded), so
        /// the operation goes on as if it had succeeded.
        /// </summary>
        CompletedWithWarning,

        /// <summary>
        /// The call failed for a reason that may pass; it may be tried again later.
        /// </summary>
        TransientFailure,

        /// <summary>
        /// The call failed and will fail again until the request is corrected.
        /// </summary>
        PermanentFailure
    }
}
