using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.PatientIdentifier
{
    /// <summary>
    /// A patient identified by both the medical record number at a hospital and the state
    /// (enterprise) patient identifier registered for it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RegisteredEnterprisePatient : PatientIdentifierBase
    {
        /// <summary>
        /// Gets or sets the medical record number at the hospital.
        /// </summary>
        [DataMember]
        public string Mrn { get; set; }

        /// <summary>
        /// Gets or sets the state patient identifier.
        /// </summary>
        [DataMember]
        public string StatePatientId { get; set; }

        /// <summary>
        /// Returns the medical record number, state patient identifier and the hospital, for messages and logs.
        /// </summary>
        /// <returns>The identifier as text.</returns>
        public override string ToString()
        {
            return string.Format("MRN {0} with state patient ID {1} at hospital {2} ({3})", Mrn, StatePatientId, HospitalCode, HospitalCodeSystem);
        }
    }
}
