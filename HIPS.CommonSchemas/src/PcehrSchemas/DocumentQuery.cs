using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Torvirix.VendorLibrary.PCEHR;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// The filters of a search of the documents on a patient's PCEHR. A filter left null puts no
    /// restriction on the search.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DocumentQuery
    {
        /// <summary>
        /// Gets or sets the statuses a document must have.
        /// </summary>
        [DataMember]
        public IList<DocumentStatus> DocumentStatus { get; set; }

        /// <summary>
        /// Gets or sets the earliest creation time of a document.
        /// </summary>
        [DataMember]
        public DateTime? CreationTimeFrom { get; set; }

        /// <summary>
        /// Gets or sets the latest creation time of a document.
        /// </summary>
        [DataMember]
        public DateTime? CreationTimeTo { get; set; }

        /// <summary>
        /// Gets or sets the kinds of document (class codes) to find.
        /// </summary>
        [DataMember]
        public IList<ClassCodes> DocumentClassCode { get; set; }

        /// <summary>
        /// Gets or sets the unique id of the one document to find, in UUID form.
        /// </summary>
        [DataMember]
        public string DocumentUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the format codes a document must have.
        /// </summary>
        [DataMember]
        public IList<string> FormatCodes { get; set; }

        /// <summary>
        /// Gets or sets the kinds of healthcare facility the documents come from.
        /// </summary>
        [DataMember]
        public IList<HealthcareFacilityTypeCodes> HealthCareFacilityType { get; set; }

        /// <summary>
        /// Gets or sets the clinical specialties the documents come from.
        /// </summary>
        [DataMember]
        public IList<PracticeSettingTypes> PracticeSettingTypes { get; set; }

        /// <summary>
        /// Gets or sets the earliest start of the service a document records.
        /// </summary>
        [DataMember]
        public DateTime? ServiceStartTimeFrom { get; set; }

        /// <summary>
        /// Gets or sets the latest start of the service a document records.
        /// </summary>
        [DataMember]
        public DateTime? ServiceStartTimeTo { get; set; }

        /// <summary>
        /// Gets or sets the earliest end of the service a document records.
        /// </summary>
        [DataMember]
        public DateTime? ServiceStopTimeFrom { get; set; }

        /// <summary>
        /// Gets or sets the latest end of the service a document records.
        /// </summary>
        [DataMember]
        public DateTime? ServiceStopTimeTo { get; set; }
    }
}
