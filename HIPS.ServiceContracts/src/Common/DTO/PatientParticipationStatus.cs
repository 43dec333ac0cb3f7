using HIPS.ServiceContracts.Common.DTO.PatientIdentifier;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO
{
    /// <summary>
    /// A patient's PCEHR participation status, with the patient's identifiers and validated IHI.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class PatientParticipationStatus
    {
        /// <summary>
        /// Gets or sets the code of the hospital the status was asked for.
        /// </summary>
        [DataMember]
        public string HospitalCode { get; set; }

        /// <summary>
        /// Gets or sets the patient's MRN at the hospital.
        /// </summary>
        [DataMember]
        public string Mrn { get; set; }

        /// <summary>
        /// Gets or sets the patient's state patient identifier.
        /// </summary>
        [DataMember]
        public string StatePatientId { get; set; }

        /// <summary>
        /// Gets or sets the patient's validated IHI.
        /// </summary>
        [DataMember]
        public ValidatedIhi ValidatedIhi { get; set; }

        /// <summary>
        /// Gets or sets the participation status.
        /// </summary>
        [DataMember]
        public ParticipationStatus ParticipationStatus { get; set; }
    }
}
