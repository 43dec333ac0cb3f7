namespace HIPS.CommonBusinessLogic.Utility
{
    using System;
    using System.Security.Cryptography.X509Certificates;
    using Org.BouncyCastle.Asn1;
    using Org.BouncyCastle.Asn1.X509;
    using Org.BouncyCastle.X509;

    /// <summary>
    /// Utility methods to deal with X509 certificates.
    /// </summary>
    public class CertificateUtility
    {
        /// <summary>
        /// Finds a certificate in the Windows certificate store.
        /// </summary>
        /// <param name="findValue">Search criteria.</param>
        /// <param name="findType">The find type.</param>
        /// <param name="storeName">The name of the certificate store.</param>
        /// <param name="storeLocation">The location of the certificate store.</param>
        /// <param name="valid">Whether the certificate should be valid or not.</param>
        /// <returns>A matching certificate.</returns>
        /// <exception cref="System.ArgumentException">
        /// No certificate or multiple certificates found with the provided settings.
        /// </exception>
        internal static X509Certificate2 GetCertificate(string findValue, X509FindType findType, StoreName storeName, StoreLocation storeLocation, bool valid)
        {
            // Find runs on an open store; the store is closed before the result count is checked.
            X509Store store = new X509Store(storeName, storeLocation);
            store.Open(OpenFlags.ReadOnly);
            // When valid is true, only certificates that pass chain validation are returned.
            X509Certificate2Collection result = store.Certificates.Find(findType, findValue, valid);
            store.Close();
            
            // Exactly one match is required; none and several both throw, so a search value must
            // be unique in the store.
            if (result.Count == 0)
            {
                throw new ArgumentException(string.Format("Certificate was not found with criteria '{0}'.", findValue));
            }

            if (result.Count > 1)
            {
                throw new ArgumentException(string.Format("More than one certificate found with criteria '{0}'.", findValue));
            }

            return result[0];
        }

        /// <summary>
        /// Extracts the HPI-O id from a remote certificate
        /// </summary>
        /// <param name="certificate">The certificate to extract from</param>
        /// <returns>The HPI-O, or string.Empty if the subject contains none.</returns>
        internal static string ExtractHpioFromSubject(X509Certificate2 certificate)
        {
            // Unanchored, so the first 16-digit run starting 800362 anywhere in the subject is
            // taken.
            const string HPIO_SEARCH_REGEX = "800362[0-9]{10}";
            var match = System.Text.RegularExpressions.Regex.Match(certificate.Subject, HPIO_SEARCH_REGEX);
            if (match.Success)
            {
                return match.Value;
            }
            return string.Empty;
        }

        /// <summary>
        /// Extracts the certificate policy OID from the X509 certificate.
        /// </summary>
        /// <param name="certificate">The X509 certificate.</param>
        /// <returns>The certificate policy OID.</returns>
        internal static string ExtractCertificatePolicyOid(byte[] certificate)
        {
            // Throws if the certificate has no certificate policies extension.
            DerSequence certificatePolicies = new X509CertificateParser().ReadCertificate(certificate).CertificateStructure.TbsCertificate.Extensions.GetExtension(X509Extensions.CertificatePolicies).GetParsedValue() as DerSequence;
            // Returns the policy identifier of the first PolicyInformation entry; later policies
            // are ignored.
            foreach (Asn1Encodable policyInformation in certificatePolicies)
            {
                DerSequence policySequence = policyInformation as DerSequence;
                if (policySequence != null)
                {
                    foreach (Asn1Encodable element in policySequence)
                    {
                        DerObjectIdentifier oid = element as DerObjectIdentifier;
                        if (oid != null)
                        {
                            return oid.Id;
                        }
                    }
                }
            }
            // Reached only when no policy entry holds an object identifier.
            return null;
        }

        /// <summary>
        /// Extracts the certificate policy OID from the X509 certificate.
        /// </summary>
        /// <param name="certificate">The X509 certificate.</param>
        /// <returns>The certificate policy OID.</returns>
        internal static string ExtractCertificatePolicyOid(X509Certificate2 certificate)
        {
            // Export gives the DER encoding that BouncyCastle parses.
            return ExtractCertificatePolicyOid(certificate.Export(X509ContentType.Cert));
        }
    }
}
