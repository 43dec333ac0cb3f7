using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.PatientIdentifier
{
    /// <summary>
    /// A patient identified by the key of the patient master record in the HIPS data store, with
    /// the hospital (by code, or by its key when known) for which the patient is looked up.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PatientMasterId : PatientIdentifierBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PatientMasterId"/> class.
        /// </summary>
        public PatientMasterId()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PatientMasterId"/> class.
        /// </summary>
        /// <param name="value">The key of the patient master record.</param>
        /// <param name="hospitalCode">The code of the hospital; null when the hospital is given by its key.</param>
        /// <param name="hospitalCodeSystem">The code system of the hospital code.</param>
        /// <param name="hospitalId">The key of the hospital; null when it is given by its code.</param>
        public PatientMasterId(int value, string hospitalCode, string hospitalCodeSystem, int? hospitalId)
            : base(hospitalCode, hospitalCodeSystem)
        {
            Value = value;
            HospitalId = hospitalId;
        }

        /// <summary>
        /// Gets or sets the key of the patient master record.
        /// </summary>
        [DataMember]
        public int Value { get; set; }

        /// <summary>
        /// Gets or sets the key of the hospital in the HIPS data store; null when the hospital is
        /// given only by its code.
        /// </summary>
        [DataMember]
        public int? HospitalId { get; set; }

        /// <summary>
        /// Returns the key of the patient master record and the hospital, for messages and logs.
        /// </summary>
        /// <returns>The identifier as text.</returns>
        public override string ToString()
        {
            return string.Format("Patient master ID {0} at hospital {1} ({2})", Value, HospitalCode ?? (HospitalId.HasValue ? HospitalId.Value.ToString() : null), HospitalCodeSystem);
        }
    }
}
