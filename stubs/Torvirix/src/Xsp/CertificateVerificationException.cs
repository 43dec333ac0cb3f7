// Stand-in for the Torvirix vendor library (XSP): a signing certificate that a certificate
// verifier does not trust.
using System;

namespace Torvirix.Xsp
{
    /// <summary>
    /// A certificate verifier found the signing certificate untrusted.
    /// </summary>
    [Serializable]
    public class CertificateVerificationException : XspException
    {
        /// <summary>
        /// Creates the exception with the reason the certificate was not trusted.
        /// </summary>
        /// <param name="message">Why verification failed.</param>
        public CertificateVerificationException(string message) : base(message)
        {
        }
    }
}
