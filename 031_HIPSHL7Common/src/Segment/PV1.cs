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
    }
}
