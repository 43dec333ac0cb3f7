namespace HIPS.CommonSchemas
{
    /// <summary>
    /// When a request for a patient's participation status checks the PCEHR system again rather
    /// than answering from the stored flags.
    /// </summary>
    public enum ForceRefreshOption
    {
        /// <summary>
        /// The stored flags are used; the PCEHR system is not asked.
        /// </summary>
        Never,

        /// <summary>
        /// The PCEHR system is asked only when neither a disclosed nor an advertised PCEHR is
        /// stored for the patient.
        /// </summary>
        PerformRefreshIfPreviouslyUnknown,

        /// <summary>
        /// The PCEHR system is always asked.
        /// </summary>
        Always
    }
}
