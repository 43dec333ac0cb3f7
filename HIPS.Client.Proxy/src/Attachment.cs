namespace HIPS.Client.Proxy
{
    /// <summary>
    /// A file picked to go with a document sent or uploaded through the proxies: its name, where
    /// it was read from, its size and its contents.
    /// </summary>
    public class Attachment
    {
        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the path the file was read from.
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Gets or sets the size of the file in bytes.
        /// </summary>
        public long FileSize { get; set; }

        /// <summary>
        /// Gets or sets the contents of the file.
        /// </summary>
        public byte[] Contents { get; set; }
    }
}
