using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// The versions of one document on a patient's PCEHR, from the change history view.
    /// </summary>
    /// <typeparam name="T">The type of the patient identifier.</typeparam>
    [Serializable]
    [DataContract]
    public class ChangeHistoryViewResponse<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeHistoryViewResponse{T}"/> class with no documents.
        /// </summary>
        public ChangeHistoryViewResponse()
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
        /// Gets or sets the versions of the document, newest first.
        /// </summary>
        [DataMember]
        public List<DocumentMetaDataItem> DocumentList { get; set; }
    }
}
