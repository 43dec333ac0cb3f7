using System;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;

namespace HIPS.IhiSchemas.Schemas
{
    /// <summary>
    /// The answer to a request for a patient's validated IHI: the outcome and, when it was found,
    /// the patient's MRN and validated IHI.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ValidatedIhiResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValidatedIhiResponse"/> class with a
        /// successful outcome and no patient.
        /// </summary>
        public ValidatedIhiResponse()
        {
            HipsResponse = new HipsResponse(HipsResponseIndicator.Success);
        }

        /// <summary>
        /// Gets or sets the outcome of the request.
        /// </summary>
        [DataMember]
        public HipsResponse HipsResponse { get; set; }

        /// <summary>
        /// Gets or sets the patient's MRN at the hospital.
        /// </summary>
        [DataMember]
        public Mrn Mrn { get; set; }

        /// <summary>
        /// Gets or sets the patient's state patient identifier.
        /// </summary>
        [DataMember]
        public StatePatientId StatePatientId { get; set; }

        /// <summary>
        /// Gets or sets the patient's validated IHI; null when none was found.
        /// </summary>
        [DataMember]
        public ValidatedIhi ValidatedIhi { get; set; }
    }
}
