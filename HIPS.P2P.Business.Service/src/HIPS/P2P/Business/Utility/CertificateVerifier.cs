/*
 * Verifies a certificate by building its chain with an online revocation check of the end
 * certificate. A failed build becomes an exception that lists every chain status text.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using Torvirix.Xsp;

namespace HIPS.P2P.Business.Utility
{
    public class CertificateVerifier : ICertificateVerifier
    {
        public void Verify(X509Certificate2 certificate)
        {
            var chain = new X509Chain(true);
            chain.ChainPolicy.RevocationFlag = X509RevocationFlag.EndCertificateOnly;
            chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
            chain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;

            try
            {
                if (!chain.Build(certificate))
                {
                    var errorMessages = new List<string>();
                    foreach (var status in chain.ChainStatus)
                    {
                        errorMessages.Add(status.StatusInformation);
                    }
                    // Status texts are joined with commas into one message.
                    throw new CertificateVerificationException(string.Format("The certificate could not be verified due to: {0}", string.Join(",", errorMessages)));
                }
            }
            catch (CertificateVerificationException ex)
            {
                // A verification exception is rethrown without wrapping, while any other error,
                // such as one from chain building, is wrapped in an XspException.
                throw ex;
            }
            catch (Exception ex)
            {
                throw new XspException("An error occurred during verification.", ex);
            }
        }
    }
}
