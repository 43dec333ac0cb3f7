using System;

namespace HIPS.IhiSchemas.Exceptions
{
    /// <summary>
    /// Raised when the HI Service cannot be reached, so an IHI cannot be searched for or validated
    /// now.
    /// </summary>
    public class IhiServiceUnavailableException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IhiServiceUnavailableException"/> class.
        /// </summary>
        /// <param name="message">A message that describes the error.</param>
        public IhiServiceUnavailableException(string message)
            : base(message)
        {
        }
    }
}
