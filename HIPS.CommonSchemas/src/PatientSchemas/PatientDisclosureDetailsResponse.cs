using System;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;

namespace HIPS.PatientSchemas
{
    /// <summary>
    /// The answer to a request for a patient's PCEHR disclosure details: the outcome, the patient
    /// and the audit information recorded with the disclosure.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PatientDisclosureDetailsResponse
    {
        /// <summary>
        /// Gets or sets the outcome of the request.
        /// </summary>
        [DataMember]
        public HipsResponse HipsResponse { get; set; }

        /// <summary>
        /// Gets or sets the patient.
        /// </summary>
        [DataMember]
        public AdmittedPatient AdmittedPatient { get; set; }

        /// <summary>
        /// Gets or sets the audit information recorded when the disclosure was recorded.
        /// </summary>
        [DataMember]
        public byte[] DisclosureAuditInformation { get; set; }
    }
}
