using System;

namespace HIPS.HL7.Common.Exceptions
{
    /// <summary>
    /// A message was not processed for a reason that is logged for information only (for example
    /// the patient it names is not known); the sender is not sent an error.
    /// </summary>
    public class HL7MessageInfoException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HL7MessageInfoException"/> class.
        /// </summary>
        /// <param name="message">A message to describe why the message was not processed.</param>
        public HL7MessageInfoException(string message)
            : base(message)
        {
        }
    }
}
