using System;

namespace HIPS.CommonSchemas.Exceptions
{
    /// <summary>
    /// Raised when a provider's HPI-I is not valid, so the message cannot be processed.
    /// </summary>
    public class HpiiErrorException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HpiiErrorException"/> class.
        /// </summary>
        /// <param name="message">A message that describes the error.</param>
        public HpiiErrorException(string message)
            : base(message)
        {
        }
    }
}
