using System;

namespace HIPS.HL7.Common.Exceptions
{
    /// <summary>
    /// The text given to <see cref="Message.HL7Message.Parse"/> is not an HL7 message that can be
    /// read: it has no message header, its delimiters are not valid, a segment has no valid name or
    /// a segment the message type needs is missing.
    /// </summary>
    public class HL7ParseException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HL7ParseException"/> class.
        /// </summary>
        /// <param name="message">A message to describe what could not be read.</param>
        public HL7ParseException(string message)
            : base(message)
        {
        }
    }
}
