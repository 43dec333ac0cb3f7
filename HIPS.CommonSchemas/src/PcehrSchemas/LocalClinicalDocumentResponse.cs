using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// One version of a patient's document uploaded to the PCEHR from here, with its CDA document
    /// and attachments.
    /// </summary>
    /// <typeparam name="T">The type of the patient identifier.</typeparam>
    [Serializable]
    [DataContract]
    public class LocalClinicalDocumentResponse<T>
    {
        /// <summary>
        /// Gets or sets the outcome of the request.
        /// </summary>
        [DataMember]
        public HipsResponse HipsResponse { get; set; }

        /// <summary>
        /// Gets or sets the patient the document belongs to.
        /// </summary>
        [DataMember]
        public T PatientIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the description of the document version.
        /// </summary>
        [DataMember]
        public LocalClinicalDocumentMetaData LocalClinicalDocumentMetaData { get; set; }

        /// <summary>
        /// Gets or sets the CDA document.
        /// </summary>
        [DataMember]
        public byte[] Document { get; set; }

        /// <summary>
        /// Gets or sets the files attached to the document.
        /// </summary>
        [DataMember]
        public IList<Attachment> Attachments { get; set; }
    }
}
