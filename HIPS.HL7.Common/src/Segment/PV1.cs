using HIPS.HL7.Common.DataStructure;

namespace HIPS.HL7.Common.Segment
{
    /// <summary>
    /// PV1, patient visit.
    /// </summary>
    public class PV1 : HL7Segment
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PV1"/> class.
        /// </summary>
        internal PV1()
        {
        }

        /// <summary>
        /// Gets the visit number (PV1-19).
        /// </summary>
        public CX VisitNumber
        {
            get { return GetStructure<CX>(19); }
        }

        /// <summary>
        /// Gets the patient class (PV1-2, HL7 table 0004), for example I for an inpatient.
        /// </summary>
        public string PatientClass
        {
            get { return GetString(2); }
        }

        /// <summary>
        /// Gets the attending doctors (PV1-7).
        /// </summary>
        public XCN[] AttendingDoctor
        {
            get { return GetRepeating<XCN>(7); }
        }

        /// <summary>
        /// Gets the admit date/time (PV1-44).
        /// </summary>
        public TS AdmitDateTime
        {
            get { return GetStructure<TS>(44); }
        }

        /// <summary>
        /// Gets the discharge date/time (PV1-45, its first repetition).
        /// </summary>
        public TS DischargeDateTime
        {
            get { return GetStructure<TS>(45); }
        }
    }
}
