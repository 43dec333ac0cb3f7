using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// The documents on a patient's PCEHR that a document search found.
    /// </summary>
    /// <typeparam name="T">The type of the patient identifier.</typeparam>
    [Serializable]
    [DataContract]
    public class DocumentListResponse<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentListResponse{T}"/> class with no documents.
        /// </summary>
        public DocumentListResponse()
        {
            DocumentList = new List<DocumentMetaDataItem>();
        }

        /// <summary>
        /// Gets or sets the outcome of the request.
        /// </summary>
        [DataMember]
        public HipsResponse HipsResponse { get; set; }

        /// <summary>
        /// Gets or sets the patient the documents belong to.
        /// </summary>
        [DataMember]
        public T PatientIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the documents found, newest first.
        /// </summary>
        [DataMember]
        public List<DocumentMetaDataItem> DocumentList { get; set; }
    }
}
