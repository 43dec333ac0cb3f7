using System;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Text;
using System.IdentityModel.Claims;
using System.IdentityModel.Tokens;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Security;
using HIPS.SMD.Service.Implementation.Configuration;

namespace HIPS.SMD.Service.Implementation.Utility
{
    /// <summary>
    /// Utility class. Reads the client certificate of the current call and the identifiers held in
    /// certificates.
    /// </summary>
    public static class CertificateUtility
    {
        private const string SubjectAltNameOid = "2.5.29.17";
        private const string SubjectKeyIdentifierOid = "2.5.29.14";
        private const string MonoUriPrefix = "Unknown (134)=";

        /// <summary>
        /// Determines whether the client certificate of the current call is one of the configured
        /// internal client certificates, compared by subject key identifier.
        /// </summary>
        /// <returns><c>true</c> if the caller presented an internal client certificate.</returns>
        public static bool IsInternalClientCertificate()
        {
            string ski = GetSubjectKeyIdentifier(GetClientCertificate());
            return ski != null && SecureMessagingConfiguration.CertificateConfiguration.InternalCertificates.Contains(ski);
        }

        /// <summary>
        /// Gets the client certificate the caller of the current operation presented.
        /// </summary>
        /// <returns>The certificate, or null if the caller presented none.</returns>
        public static X509Certificate2 GetClientCertificate()
        {
            SecurityMessageProperty security = OperationContext.Current == null ? null : OperationContext.Current.IncomingMessageProperties.Security;
            if (security == null)
            {
                return null;
            }

            if (security.ServiceSecurityContext != null)
            {
                foreach (ClaimSet claimSet in security.ServiceSecurityContext.AuthorizationContext.ClaimSets)
                {
                    X509CertificateClaimSet certificateClaimSet = claimSet as X509CertificateClaimSet;
                    if (certificateClaimSet != null)
                    {
                        return certificateClaimSet.X509Certificate;
                    }
                }
            }

            // Under message security Mono leaves the claim sets empty; the client certificate is then the X509 token
            // whose signature the security channel has checked.
            foreach (SupportingTokenSpecification token in security.IncomingSupportingTokens)
            {
                X509SecurityToken certificateToken = token.SecurityToken as X509SecurityToken;
                if (certificateToken != null)
                {
                    return certificateToken.Certificate;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the subject key identifier of a certificate.
        /// </summary>
        /// <param name="certificate">The certificate.</param>
        /// <returns>The subject key identifier in hexadecimal, or null if there is none.</returns>
        public static string GetSubjectKeyIdentifier(X509Certificate2 certificate)
        {
            X509Extension extension = certificate == null ? null : certificate.Extensions[SubjectKeyIdentifierOid];
            if (extension == null)
            {
                return null;
            }

            return new X509SubjectKeyIdentifierExtension(extension, extension.Critical).SubjectKeyIdentifier;
        }

        /// <summary>
        /// Gets the organisation identifier of a certificate: the URI entry of its subjectAltName,
        /// with the hpi-o qualifier written in its hpio form.
        /// </summary>
        /// <param name="certificate">The certificate.</param>
        /// <returns>The organisation identifier, or null if there is none.</returns>
        public static string GetOrganisationIdentifier(X509Certificate2 certificate)
        {
            X509Extension extension = certificate == null ? null : certificate.Extensions[SubjectAltNameOid];
            if (extension == null)
            {
                return null;
            }

            foreach (string altName in extension.Format(false).Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries))
            {
                string prefix = "URL=";
                string name = FormatAltName(altName);
                if (name.StartsWith(prefix))
                {
                    return name.Substring(prefix.Length).Trim()
                        .Replace("http://ns.electronichealth.net.au/id/hi/hpi-o/1.0", "http://ns.electronichealth.net.au/id/hi/hpio/1.0");
                }
            }

            return null;
        }

        /// <summary>
        /// Gives a subjectAltName entry in the form .NET formats it: Mono writes a URI entry as "Unknown (134)=" and
        /// the hex of its characters, .NET as "URL=" and the URI.
        /// </summary>
        /// <param name="altName">The entry as formatted by the runtime.</param>
        /// <returns>The entry, a URI entry as "URL=" and the URI.</returns>
        public static string FormatAltName(string altName)
        {
            return altName.StartsWith(MonoUriPrefix) ? "URL=" + Encoding.ASCII.GetString(SoapHexBinary.Parse(altName.Substring(MonoUriPrefix.Length)).Value) : altName;
        }
    }
}
