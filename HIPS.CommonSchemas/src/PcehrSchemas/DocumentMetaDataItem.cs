using System;
using System.Runtime.Serialization;
using Torvirix.VendorLibrary.PCEHR;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// The registry entry of one document on a patient's PCEHR, as a document list or change
    /// history returns it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DocumentMetaDataItem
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

        /// <summary>
        /// Gets or sets the status of the document.
        /// </summary>
        [DataMember]
        public DocumentStatus Status { get; set; }

        /// <summary>
        /// Gets or sets when the document was created.
        /// </summary>
        [DataMember]
        public DateTime? CreationTime { get; set; }

        /// <summary>
        /// Gets or sets when the service the document records started.
        /// </summary>
        [DataMember]
        public DateTime? ServiceStartTime { get; set; }

        /// <summary>
        /// Gets or sets when the service the document records ended.
        /// </summary>
        [DataMember]
        public DateTime? ServiceStopTime { get; set; }

        /// <summary>
        /// Gets or sets the code of the kind of document.
        /// </summary>
        [DataMember]
        public string DocumentClassCode { get; set; }

        /// <summary>
        /// Gets or sets the name of the kind of document.
        /// </summary>
        [DataMember]
        public string DocumentClassCodeName { get; set; }

        /// <summary>
        /// Gets or sets the code of the document's format.
        /// </summary>
        [DataMember]
        public string FormatCode { get; set; }

        /// <summary>
        /// Gets or sets the name of the document's format.
        /// </summary>
        [DataMember]
        public string FormatCodeName { get; set; }

        /// <summary>
        /// Gets or sets the organisation that wrote the document.
        /// </summary>
        [DataMember]
        public string AuthorInstitution { get; set; }

        /// <summary>
        /// Gets or sets the person who wrote the document.
        /// </summary>
        [DataMember]
        public string AuthorPerson { get; set; }

        /// <summary>
        /// Gets or sets the code of the kind of healthcare facility the document comes from.
        /// </summary>
        [DataMember]
        public string HealthcareFacilityTypeCode { get; set; }

        /// <summary>
        /// Gets or sets the code of the clinical specialty the document comes from.
        /// </summary>
        [DataMember]
        public string PracticeSettingCode { get; set; }
    }
}
