using System;

namespace HIPS.HL7.Common.Exceptions
{
    /// <summary>
    /// A message could not be processed because of an error in it or in processing it; the error
    /// text goes back to the sender in the acknowledgement.
    /// </summary>
    public class HL7MessageErrorException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HL7MessageErrorException"/> class.
        /// </summary>
        /// <param name="message">A message to describe the error.</param>
        public HL7MessageErrorException(string message)
            : base(message)
        {
        }
    }
}
