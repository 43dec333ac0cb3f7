using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas
{
    /// <summary>
    /// Identifies a hospital by its code within a code system, such as the code the patient
    /// administration system gives it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class HospitalIdentifier
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HospitalIdentifier"/> class.
        /// </summary>
        public HospitalIdentifier()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HospitalIdentifier"/> class.
        /// </summary>
        /// <param name="hospitalCode">The code of the hospital.</param>
        /// <param name="hospitalCodeSystem">The code system of the hospital code.</param>
        public HospitalIdentifier(string hospitalCode, string hospitalCodeSystem)
        {
            HospitalCode = hospitalCode;
            HospitalCodeSystem = hospitalCodeSystem;
        }

        /// <summary>
        /// Gets or sets the code of the hospital.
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
