using System;

namespace HIPS.CommonSchemas.Exceptions
{
    /// <summary>
    /// Raised when a provider's HPI-I could not be fully validated but the HPI-I is still used; the
    /// failure is logged as a warning.
    /// </summary>
    public class HpiiInfoException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HpiiInfoException"/> class.
        /// </summary>
        /// <param name="message">A message that describes the error.</param>
        public HpiiInfoException(string message)
            : base(message)
        {
        }
    }
}
