using System;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;

namespace HIPS.ConsentSchemas
{
    /// <summary>
    /// The answer to a request for patients' participation status: the outcome and one status per
    /// patient found.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PatientParticipationResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PatientParticipationResponse"/> class with a
        /// successful outcome and no statuses.
        /// </summary>
        public PatientParticipationResponse()
        {
            Response = new HipsResponse(HipsResponseIndicator.Success);
        }

        /// <summary>
        /// Gets or sets the outcome of the request.
        /// </summary>
        [DataMember]
        public HipsResponse Response { get; set; }

        /// <summary>
        /// Gets or sets the statuses; null when the request failed.
        /// </summary>
        [DataMember]
        public PatientParticipationStatus[] PatientParticipationList { get; set; }
    }
}
