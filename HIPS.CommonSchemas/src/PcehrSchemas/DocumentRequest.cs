using System;
using System.Runtime.Serialization;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// Names a document to retrieve from the PCEHR.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DocumentRequest
    {
        /// <summary>
        /// Gets or sets the unique id of the document.
        /// </summary>
        [DataMember]
        public string DocumentUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the unique id of the repository that holds the document.
        /// </summary>
        [DataMember]
        public string RepositoryUniqueId { get; set; }
    }
}
