namespace HIPS.CommonSchemas
{
    /// <summary>
    /// The outcome a HIPS operation reports in its <see cref="HipsResponse"/>.
    /// </summary>
    public enum HipsResponseIndicator
    {
        /// <summary>
        /// The operation completed.
        /// </summary>
        Success,

        /// <summary>
        /// The operation failed with an exception, whose type and message are in the response.
        /// </summary>
        Exception
    }
}
