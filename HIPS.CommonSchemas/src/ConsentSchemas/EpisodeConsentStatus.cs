namespace HIPS.ConsentSchemas
{
    /// <summary>
    /// Whether documents of an episode may be uploaded to the PCEHR, as the patient's consent for
    /// the episode says.
    /// </summary>
    public enum EpisodeConsentStatus
    {
        /// <summary>
        /// The consent could not be worked out.
        /// </summary>
        Unknown,

        /// <summary>
        /// The patient withdrew consent for the episode.
        /// </summary>
        Withdrawn,

        /// <summary>
        /// The patient has not withdrawn consent for the episode.
        /// </summary>
        ConsentExists
    }
}
