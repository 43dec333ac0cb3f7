using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.PatientIdentifier
{
    /// <summary>
    /// The base of the ways a patient is identified to HIPS: an identifier issued within a
    /// hospital, which is named by a code in a code system.
    /// </summary>
    [Serializable]
    [KnownType(typeof(Mrn))]
    [KnownType(typeof(ValidatedIhi))]
    [KnownType(typeof(StatePatientId))]
    [KnownType(typeof(PatientMasterId))]
    [KnownType(typeof(Demographic))]
    [KnownType(typeof(RegisteredEnterprisePatient))]
    [KnownType(typeof(UniversalPatientKey))]
    [DataContract]
    public abstract class PatientIdentifierBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PatientIdentifierBase"/> class.
        /// </summary>
        protected PatientIdentifierBase()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PatientIdentifierBase"/> class for a
        /// hospital.
        /// </summary>
        /// <param name="hospitalCode">The code of the hospital.</param>
        /// <param name="hospitalCodeSystem">The code system of the hospital code.</param>
        protected PatientIdentifierBase(string hospitalCode, string hospitalCodeSystem)
        {
            HospitalCode = hospitalCode;
            HospitalCodeSystem = hospitalCodeSystem;
        }

        /// <summary>
        /// Gets or sets the code of the hospital that the patient attends.
        /// </summary>
        [DataMember]
        public string HospitalCode { get; set; }

        /// <summary>
        /// Gets or sets the code system in which <see cref="HospitalCode"/> is issued.
        /// </summary>
        [DataMember]
        public string HospitalCodeSystem { get; set; }
    }
}
