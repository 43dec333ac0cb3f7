using System;

namespace HIPS.CommonSchemas.Exceptions
{
    /// <summary>
    /// Raised when a patient's IHI cannot be obtained or is not usable, so the message cannot be
    /// processed.
    /// </summary>
    public class IhiErrorException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IhiErrorException"/> class.
        /// </summary>
        /// <param name="message">A message that describes the error.</param>
        public IhiErrorException(string message)
            : base(message)
        {
        }
    }
}
