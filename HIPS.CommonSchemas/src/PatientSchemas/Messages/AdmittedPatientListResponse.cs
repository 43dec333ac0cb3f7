using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;

namespace HIPS.PatientSchemas.Messages
{
    /// <summary>
    /// The answer to a request for the patients admitted to a hospital: the outcome and the
    /// patients.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AdmittedPatientListResponse
    {
        /// <summary>
        /// Gets or sets the outcome of the request.
        /// </summary>
        [DataMember]
        public HipsResponse HipsResponse { get; set; }

        /// <summary>
        /// Gets or sets the patients; null when the request failed.
        /// </summary>
        [DataMember]
        public List<AdmittedPatient> AdmittedPatientList { get; set; }
    }
}
