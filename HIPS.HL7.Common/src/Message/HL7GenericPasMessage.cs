using HIPS.HL7.Common.Segment;

namespace HIPS.HL7.Common.Message
{
    /// <summary>
    /// A patient administration (ADT) message: admissions, discharges, updates, merges and moves
    /// of patients and visits.
    /// </summary>
    public class HL7GenericPasMessage : HL7Message
    {
        /// <summary>
        /// Gets or sets the patient identification (PID). Setting it replaces the message's PID
        /// segment, or adds one.
        /// </summary>
        public PID PatientIdentification
        {
            get { return First<PID>(); }
            set { SetFirst(value); }
        }

        /// <summary>
        /// Gets the merge patient information (MRG) of a merge or move event, or null.
        /// </summary>
        public MRG MergeInformation
        {
            get { return First<MRG>(); }
        }

        /// <summary>
        /// Gets the patient visit (PV1), or null when the message has none.
        /// </summary>
        public PV1 PatientVisit
        {
            get { return First<PV1>(); }
        }

        /// <summary>
        /// Checks that the message identifies a patient.
        /// </summary>
        internal override void CheckStructure()
        {
            Require<PID>("PID");
        }
    }
}
