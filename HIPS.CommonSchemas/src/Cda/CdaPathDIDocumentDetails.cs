using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// What a pathology or diagnostic imaging report is created from: the document details, the
    /// order and the results of one kind.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CdaPathDIDocumentDetails
    {
        /// <summary>
        /// Gets or sets the details of the document.
        /// </summary>
        [DataMember]
        public CdaDocumentDetails CdaDocumentDetails { get; set; }

        /// <summary>
        /// Gets or sets the patient's medical record number at the requesting hospital.
        /// </summary>
        [DataMember]
        public string RequestingHospitalPatientMrn { get; set; }

        /// <summary>
        /// Gets or sets the order the report answers.
        /// </summary>
        [DataMember]
        public OrderDetails OrderDetails { get; set; }

        /// <summary>
        /// Gets or sets the results of a pathology report; null for a diagnostic imaging report.
        /// </summary>
        [DataMember]
        public List<PathologyTestResult> PathologyTestResult { get; set; }

        /// <summary>
        /// Gets or sets the results of a diagnostic imaging report; null for a pathology report.
        /// </summary>
        [DataMember]
        public List<ImagingExamResult> ImagingExamResult { get; set; }

        /// <summary>
        /// Gets or sets the details that relate the report to its results.
        /// </summary>
        [DataMember]
        public RelatedDocumentDetails RelatedDocumentDetails { get; set; }
    }
}
