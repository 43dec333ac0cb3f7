using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// The versions of a patient's documents uploaded to the PCEHR from here.
    /// </summary>
    /// <typeparam name="T">The type of the patient identifier.</typeparam>
    [Serializable]
    [DataContract]
    public class LocalClinicalDocumentListResponse<T>
    {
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
        /// Gets or sets the document versions.
        /// </summary>
        [DataMember]
        public List<LocalClinicalDocumentMetaData> DocumentList { get; set; }
    }
}
