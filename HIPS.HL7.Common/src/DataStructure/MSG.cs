namespace HIPS.HL7.Common.DataStructure
{
    /// <summary>
    /// MSG, message type (MSH-9): the message code, trigger event and message structure.
    /// </summary>
    public class MSG : HL7DataStructure
    {
        /// <summary>
        /// Gets or sets the trigger event (MSG-2), for example A01 or R01.
        /// </summary>
        public string triggerevent
        {
            get { return GetText(2); }
            set { SetText(2, value); }
        }

        /// <summary>
        /// Gets the message code (MSG-1), for example ADT or ORU.
        /// </summary>
        internal string messagetype
        {
            get { return GetText(1); }
        }

        /// <summary>
        /// Gets the message structure (MSG-3), for example ADT_A01.
        /// </summary>
        internal string messagestructure
        {
            get { return GetText(3); }
        }
    }
}
