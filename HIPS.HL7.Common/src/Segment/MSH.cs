using HIPS.HL7.Common.DataStructure;

namespace HIPS.HL7.Common.Segment
{
    /// <summary>
    /// MSH, message header: who sent the message, when, its type and its control ID.
    /// </summary>
    public class MSH : HL7Segment
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MSH"/> class.
        /// </summary>
        internal MSH()
        {
        }

        /// <summary>
        /// Gets the sending application (MSH-3).
        /// </summary>
        public HD SendingApplication
        {
            get { return GetStructure<HD>(3); }
        }

        /// <summary>
        /// Gets the sending facility (MSH-4).
        /// </summary>
        public HD SendingFacility
        {
            get { return GetStructure<HD>(4); }
        }

        /// <summary>
        /// Gets the date/time of the message (MSH-7).
        /// </summary>
        public TS DateTimeOfMessage
        {
            get { return GetStructure<TS>(7); }
        }

        /// <summary>
        /// Gets the message type (MSH-9).
        /// </summary>
        public MSG MessageType
        {
            get { return GetStructure<MSG>(9); }
        }

        /// <summary>
        /// Gets or sets the message control ID (MSH-10), which the sender gives the message and the
        /// acknowledgement repeats.
        /// </summary>
        public string MessageControlID
        {
            get { return GetString(10); }
            set { SetString(10, value); }
        }
    }
}
