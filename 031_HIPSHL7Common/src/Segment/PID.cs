using HIPS.HL7.Common.DataStructure;

namespace HIPS.HL7.Common.Segment
{
    /// <summary>
    /// PID, patient identification.
    /// </summary>
    public class PID : HL7Segment
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PID"/> class.
        /// </summary>
        internal PID()
        {
        }

        /// <summary>
        /// Gets the patient ID (PID-2), the external identifier.
        /// </summary>
        public CX PatientID
        {
            get { return GetStructure<CX>(2); }
        }

        /// <summary>
        /// Gets the patient identifier list (PID-3).
        /// </summary>
        public CX[] PatientIdentifierList
        {
            get { return GetRepeating<CX>(3); }
        }

        /// <summary>
        /// Gets the races (PID-10); in Australia the indigenous status.
        /// </summary>
        public CE[] Race
        {
            get { return GetRepeating<CE>(10); }
        }
    }
}
