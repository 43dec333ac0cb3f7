using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.PatientIdentifier
{
    /// <summary>
    /// A patient identified by the state (enterprise) patient identifier, which is unique within a
    /// hospital's provider network.
    /// </summary>
    [Serializable]
    [DataContract]
    public class StatePatientId : PatientIdentifierBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StatePatientId"/> class.
        /// </summary>
        public StatePatientId()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StatePatientId"/> class.
        /// </summary>
        /// <param name="value">The state patient identifier.</param>
        /// <param name="hospitalCode">The code of the hospital that the patient attends.</param>
        /// <param name="hospitalCodeSystem">The code system of the hospital code.</param>
        public StatePatientId(string value, string hospitalCode, string hospitalCodeSystem)
            : base(hospitalCode, hospitalCodeSystem)
        {
            Value = value;
        }

        /// <summary>
        /// Gets or sets the state patient identifier.
        /// </summary>
        [DataMember]
        public string Value { get; set; }

        /// <summary>
        /// Returns the state patient identifier and the hospital, for messages and logs.
        /// </summary>
        /// <returns>The identifier as text.</returns>
        public override string ToString()
        {
            return string.Format("State patient ID {0} at hospital {1} ({2})", Value, HospitalCode, HospitalCodeSystem);
        }
    }
}
