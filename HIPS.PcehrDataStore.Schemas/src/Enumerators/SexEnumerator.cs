namespace HIPS.PcehrDataStore.Schemas.Enumerators
{
    /// <summary>
    /// The sex of a patient; the values are the SexId of the sex code list (codes M, F, I and N).
    /// </summary>
    public enum SexEnumerator
    {
        /// <summary>
        /// No sex has been recorded.
        /// </summary>
        Unspecfied = 0,

        Male = 1,

        Female = 2,

        /// <summary>
        /// Intersex or indeterminate (code I).
        /// </summary>
        Intersex = 3,

        /// <summary>
        /// Not stated or inadequately described (code N).
        /// </summary>
        NotStated = 4
    }
}
