using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.PatientIdentifier
{
    /// <summary>
    /// A patient identified by the medical record number a hospital gave them.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Mrn : PatientIdentifierBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Mrn"/> class.
        /// </summary>
        public Mrn()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Mrn"/> class.
        /// </summary>
        /// <param name="value">The medical record number.</param>
        /// <param name="hospitalCode">The code of the hospital that issued it.</param>
        /// <param name="hospitalCodeSystem">The code system of the hospital code.</param>
        public Mrn(string value, string hospitalCode, string hospitalCodeSystem)
            : base(hospitalCode, hospitalCodeSystem)
        {
            Value = value;
        }

        /// <summary>
        /// Gets or sets the medical record number.
        /// </summary>
        [DataMember]
        public string Value { get; set; }

        /// <summary>
        /// Returns the medical record number and the hospital, for messages and logs.
        /// </summary>
        /// <returns>The identifier as text.</returns>
        public override string ToString()
        {
            return string.Format("MRN {0} at hospital {1} ({2})", Value, HospitalCode, HospitalCodeSystem);
        }
    }
}
