namespace HIPS.PcehrDataStore.Schemas.Enumerators
{
    /// <summary>
    /// The kinds of repository documents are uploaded to.
    /// </summary>
    public static class RepositoryType
    {
        /// <summary>
        /// A document repository; stored as the RepositoryId of a document type.
        /// </summary>
        public enum Repository
        {
            /// <summary>
            /// The national PCEHR repository.
            /// </summary>
            Torvirix = 1
        }
    }
}
