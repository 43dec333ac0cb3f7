using HIPS.HL7.Common.DataStructure;

namespace HIPS.HL7.Common.Segment
{
    /// <summary>
    /// OBX, observation/result: one result of an observation request.
    /// </summary>
    public class OBX : HL7Segment
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OBX"/> class.
        /// </summary>
        internal OBX()
        {
        }

        /// <summary>
        /// Gets the value type (OBX-2), for example ST, NM or ED.
        /// </summary>
        public string ValueType
        {
            get { return GetString(2); }
        }

        /// <summary>
        /// Gets the observation identifier (OBX-3).
        /// </summary>
        public CE ObservationIdentifier
        {
            get { return GetStructure<CE>(3); }
        }
    }
}
