namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// Whether the document a CDA document is made from is final.
    /// </summary>
    public enum SourceDocumentStatus
    {
        /// <summary>
        /// The source document is final.
        /// </summary>
        Final,

        /// <summary>
        /// The source document is preliminary; some results may change.
        /// </summary>
        Preliminary
    }
}
