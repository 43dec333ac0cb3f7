// Stand-in for the Torvirix vendor library (XSP): the hook through which the caller decides
// whether the certificate that signed a payload is trusted.
using System.Security.Cryptography.X509Certificates;

namespace Torvirix.Xsp
{
    /// <summary>
    /// Verifies a signing certificate found in a signed payload. Called after the signature itself
    /// has been checked; an untrusted certificate is reported by throwing.
    /// </summary>
    public interface ICertificateVerifier
    {
        /// <summary>
        /// Verifies the certificate, throwing <see cref="CertificateVerificationException"/> when
        /// it is not trusted.
        /// </summary>
        /// <param name="certificate">The signing certificate.</param>
        void Verify(X509Certificate2 certificate);
    }
}
