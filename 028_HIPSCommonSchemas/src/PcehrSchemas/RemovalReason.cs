namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// Why a document is removed from the PCEHR.
    /// </summary>
    public enum RemovalReason
    {
        /// <summary>
        /// The document was uploaded to the wrong patient's record.
        /// </summary>
        IncorrectPatient,

        /// <summary>
        /// The document was entered in error.
        /// </summary>
        EnteredInError
    }
}
