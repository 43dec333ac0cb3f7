using System;
using System.Runtime.Serialization;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// A file that goes with a clinical document, such as an attached PDF or an image the
    /// document refers to.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Attachment
    {
        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        [DataMember]
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the contents of the file.
        /// </summary>
        [DataMember]
        public byte[] Contents { get; set; }
    }
}
