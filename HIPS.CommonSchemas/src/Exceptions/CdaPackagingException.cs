using System;

namespace HIPS.CommonSchemas.Exceptions
{
    /// <summary>
    /// Raised when a CDA document cannot be packaged, for example when its logo is missing or too
    /// large.
    /// </summary>
    public class CdaPackagingException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CdaPackagingException"/> class.
        /// </summary>
        /// <param name="message">A message that describes the error.</param>
        public CdaPackagingException(string message)
            : base(message)
        {
        }
    }
}
