using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas.Enumerators;
using HIPS.CommonSchemas.PatientIdentifier;

namespace HIPS.ConsentSchemas
{
    /// <summary>
    /// The participation status of one patient at a hospital, with the patient's identifiers there.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PatientParticipationStatus
    {
        /// <summary>
        /// Gets or sets the code of the hospital.
        /// </summary>
        [DataMember]
        public string HospitalCode { get; set; }

        /// <summary>
        /// Gets or sets the patient's medical record number at the hospital.
        /// </summary>
        [DataMember]
        public string Mrn { get; set; }

        /// <summary>
        /// Gets or sets the patient's state patient identifier.
        /// </summary>
        [DataMember]
        public string StatePatientId { get; set; }

        /// <summary>
        /// Gets or sets the patient's validated IHI; null when the IHI was never validated.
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
