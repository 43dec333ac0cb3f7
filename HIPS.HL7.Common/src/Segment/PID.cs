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

        /// <summary>
        /// Gets the patient's names (PID-5).
        /// </summary>
        public XPN[] PatientName
        {
            get { return GetRepeating<XPN>(5); }
        }

        /// <summary>
        /// Gets the date/time of birth (PID-7).
        /// </summary>
        public TS DateTimeOfBirth
        {
            get { return GetStructure<TS>(7); }
        }

        /// <summary>
        /// Gets the administrative sex (PID-8, HL7 table 0001), for example F.
        /// </summary>
        public string AdministrativeSex
        {
            get { return GetString(8); }
        }

        /// <summary>
        /// Gets the patient's addresses (PID-11).
        /// </summary>
        public XAD[] PatientAddress
        {
            get { return GetRepeating<XAD>(11); }
        }

        /// <summary>
        /// Gets the home telephone numbers and email addresses (PID-13).
        /// </summary>
        public XTN[] PhoneNumberHome
        {
            get { return GetRepeating<XTN>(13); }
        }

        /// <summary>
        /// Gets the date/time of death (PID-29).
        /// </summary>
        public TS PatientDeathDateAndTime
        {
            get { return GetStructure<TS>(29); }
        }
    }
}
