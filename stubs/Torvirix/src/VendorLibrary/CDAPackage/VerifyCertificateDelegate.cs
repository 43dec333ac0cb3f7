// Stand-in for the Torvirix vendor library (CDA package): the caller's check of the certificate
// that signed a package.
using System.Security.Cryptography.X509Certificates;

namespace Torvirix.VendorLibrary.CDAPackage
{
    /// <summary>
    /// Checks the certificate that signed a CDA package, throwing when it is not trusted.
    /// </summary>
    /// <param name="certificate">The signing certificate.</param>
    public delegate void VerifyCertificateDelegate(X509Certificate2 certificate);
}
