using System.IdentityModel.Selectors;
using System.Security.Cryptography.X509Certificates;

namespace HIPS.SelfHost
{
    /// <summary>
    /// Chain trust of a certificate, as the ChainTrust validation mode checks it, on a chain of its own for each
    /// check. Mono's ChainTrust mode uses one validator for the whole process, which builds every certificate on the
    /// one X509Chain it keeps, so concurrent message-security calls reset each other's chain and are refused ("The
    /// argument certificate is invalid.").
    /// </summary>
    public class ChainTrustValidator : X509CertificateValidator
    {
        /// <summary>
        /// Validates the certificate: it must chain to a trusted root.
        /// </summary>
        /// <param name="certificate">The certificate.</param>
        public override void Validate(X509Certificate2 certificate)
        {
            CreateChainTrustValidator(false, new X509ChainPolicy()).Validate(certificate);
        }
    }
}
