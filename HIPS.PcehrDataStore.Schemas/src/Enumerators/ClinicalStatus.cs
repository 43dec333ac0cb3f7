namespace HIPS.PcehrDataStore.Schemas.Enumerators
{
    /// <summary>
    /// The status of a clinical document; stored as ClinicalDocumentStatusId.
    /// </summary>
    public enum ClinicalStatus
    {
        /// <summary>
        /// The document is on the PCEHR.
        /// </summary>
        Active = 1,

        /// <summary>
        /// The document was removed from the PCEHR.
        /// </summary>
        Removed = 2
    }
}
