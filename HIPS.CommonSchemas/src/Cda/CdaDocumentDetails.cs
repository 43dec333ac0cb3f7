using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// Everything HIPS gathers to create a CDA document for a patient and episode: the header, the
    /// patient as stored, the attachments and, once created, the document itself.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CdaDocumentDetails
    {
        /// <summary>
        /// Gets or sets the header details of the document.
        /// </summary>
        [DataMember]
        public CdaHeaderMetadata Metadata { get; set; }

        /// <summary>
        /// Gets or sets the identifier the patient was given by.
        /// </summary>
        [DataMember]
        public PatientIdentifierBase PatientIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the code of the patient's indigenous status.
        /// </summary>
        [DataMember]
        public string PatientIndigenousStatus { get; set; }

        /// <summary>
        /// Gets or sets the outcome of creating the document.
        /// </summary>
        [DataMember]
        public HipsResponse Status { get; set; }

        /// <summary>
        /// Gets or sets the hospital.
        /// </summary>
        [DataMember]
        public Hospital Hospital { get; set; }

        /// <summary>
        /// Gets or sets the patient's record at the hospital.
        /// </summary>
        [DataMember]
        public HospitalPatient HospitalPatient { get; set; }

        /// <summary>
        /// Gets or sets the patient master record.
        /// </summary>
        [DataMember]
        public PatientMaster PatientMaster { get; set; }

        /// <summary>
        /// Gets or sets the episode the document is about.
        /// </summary>
        [DataMember]
        public Episode Episode { get; set; }

        /// <summary>
        /// Gets or sets the patient's medical record number at the hospital.
        /// </summary>
        [DataMember]
        public string Mrn { get; set; }

        /// <summary>
        /// Gets or sets the files attached to the document.
        /// </summary>
        [DataMember]
        public List<CdaAttachment> Attachments { get; set; }

        /// <summary>
        /// Gets or sets the patient's names, legal name first.
        /// </summary>
        [DataMember]
        public List<IndividualName> PatientNames { get; set; }

        /// <summary>
        /// Gets or sets the narrative text of the document's event.
        /// </summary>
        [DataMember]
        public string EventNarrativeText { get; set; }

        /// <summary>
        /// Gets or sets the code of the document format.
        /// </summary>
        [DataMember]
        public string DocumentFormatCode { get; set; }

        /// <summary>
        /// Gets or sets the created CDA document.
        /// </summary>
        [DataMember]
        public byte[] CdaDocumentXmlBytes { get; set; }
    }
}
