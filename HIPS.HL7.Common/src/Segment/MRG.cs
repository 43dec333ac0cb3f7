using HIPS.HL7.Common.DataStructure;

namespace HIPS.HL7.Common.Segment
{
    /// <summary>
    /// MRG, merge patient information: the identifiers a merge or move event takes from.
    /// </summary>
    public class MRG : HL7Segment
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MRG"/> class.
        /// </summary>
        internal MRG()
        {
        }

        /// <summary>
        /// Gets the prior patient identifier list (MRG-1).
        /// </summary>
        public CX[] PriorPatientIdentifierList
        {
            get { return GetRepeating<CX>(1); }
        }

        /// <summary>
        /// Gets the prior patient ID (MRG-4), the prior external identifier.
        /// </summary>
        public CX PriorPatientID
        {
            get { return GetStructure<CX>(4); }
        }

        /// <summary>
        /// Gets the prior visit number (MRG-5).
        /// </summary>
        public CX PriorVisitNumber
        {
            get { return GetStructure<CX>(5); }
        }
    }
}
