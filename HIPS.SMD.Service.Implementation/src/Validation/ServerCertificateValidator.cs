using System.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using HIPS.SMD.Service.Implementation.Configuration;
using HIPS.SMD.Service.Implementation.Configuration.Certificate;
using Org.BouncyCastle.Asn1;
using PolicyInformation = Org.BouncyCastle.Asn1.X509.PolicyInformation;

namespace HIPS.SMD.Service.Implementation.Validation
{
    /// <summary>
    /// Validates the TLS server certificate of a partner endpoint that a message is forwarded to.
    /// </summary>
    public static class ServerCertificateValidator
    {
        private const string CertificatePoliciesOid = "2.5.29.32";

        /// <summary>
        /// Validates the server certificate. Unless peer trust validation is configured, every
        /// certificate is accepted. With it, the certificate chain must be valid and, when policy
        /// OIDs are configured, the certificate must carry one of them.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="certificate">The server certificate.</param>
        /// <param name="chain">The certificate chain.</param>
        /// <param name="sslPolicyErrors">The errors found by the framework.</param>
        /// <returns><c>true</c> if the certificate is accepted.</returns>
        public static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            CertificateConfigSection configuration = SecureMessagingConfiguration.CertificateConfiguration;
            if (!configuration.PerformPeerTrustValidation)
            {
                return true;
            }

            if (sslPolicyErrors != SslPolicyErrors.None || certificate == null)
            {
                return false;
            }

            if (configuration.CertificatePolicyOids.Count == 0)
            {
                return true;
            }

            X509Extension policies = new X509Certificate2(certificate).Extensions[CertificatePoliciesOid];
            if (policies == null)
            {
                return false;
            }

            var certificatePolicyOids = Asn1Sequence.GetInstance(policies.RawData).Cast<Asn1Encodable>()
                .Select(policy => PolicyInformation.GetInstance(policy).PolicyIdentifier.Id);
            return configuration.CertificatePolicyOids.Cast<CertificatePolicyOidElement>()
                .Any(configured => certificatePolicyOids.Contains(configured.PolicyOid));
        }
    }
}
