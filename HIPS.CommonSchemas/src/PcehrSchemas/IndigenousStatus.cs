namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// The indigenous status a patient registering for a PCEHR states. Zero is the unset value.
    /// </summary>
    public enum IndigenousStatus
    {
        /// <summary>
        /// Aboriginal but not Torres Strait Islander.
        /// </summary>
        Aboriginal = 1,

        /// <summary>
        /// Torres Strait Islander but not Aboriginal.
        /// </summary>
        TorresStraitIslander,

        /// <summary>
        /// Both Aboriginal and Torres Strait Islander.
        /// </summary>
        BothAboriginalAndTorresStraitIslander,

        /// <summary>
        /// Neither Aboriginal nor Torres Strait Islander.
        /// </summary>
        NotAboriginalOrTorresStraitIslander,

        /// <summary>
        /// Not stated.
        /// </summary>
        NotStated
    }
}
