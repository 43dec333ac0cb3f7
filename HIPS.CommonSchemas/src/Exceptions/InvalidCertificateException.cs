using System;

namespace HIPS.CommonSchemas.Exceptions
{
    /// <summary>
    /// Raised when a certificate, such as the signer's certificate of a CDA package, does not pass
    /// validation.
    /// </summary>
    public class InvalidCertificateException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidCertificateException"/> class.
        /// </summary>
        /// <param name="message">A message that describes the error.</param>
        public InvalidCertificateException(string message)
            : base(message)
        {
        }
    }
}
