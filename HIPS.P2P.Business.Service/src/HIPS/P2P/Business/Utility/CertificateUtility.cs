/*
 * Certificate helpers that load exactly one certificate from a Windows certificate store and read
 * identifiers from a certificate. They read an HPI-O taken from the subject text and the first
 * certificate policy OID, which is parsed with BouncyCastle. The X509Certificate2 overload exports
 * the certificate's DER bytes and hands them to the byte-array overload.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.X509;

namespace HIPS.P2P.Business.Utility
{
    public class CertificateUtility
    {
        internal static X509Certificate2 GetCertificate(string findValue, X509FindType findType, StoreName storeName,
            StoreLocation storeLocation, bool valid)
        {
            var store = new X509Store(storeName, storeLocation);
            store.Open(OpenFlags.ReadOnly);
            // When valid is true, Find returns only certificates that pass validation.
            var first = store.Certificates.Find(findType, findValue, valid);
            store.Close();

            // Exactly one match is required; zero or several matches throw ArgumentException
            // naming the search value.
            if (first.Count == 0)
                throw new ArgumentException(string.Format("Certificate was not found with criteria '{0}'.", findValue));

            if (first.Count > 1)
                throw new ArgumentException(string.Format("More than one certificate found with criteria '{0}'.",
                    findValue));

            return first[0];
        }

        internal static string ExtractHpioFromSubject(X509Certificate2 certificate)
        {
            // The pattern matches the prefix 800362 followed by ten digits, 16 in all, found
            // anywhere in the subject; "SERIALNUMBER=8003621234567890" yields "8003621234567890".
            var regex = new Regex("800362[0-9]{10}");
            var match = regex.Match(certificate.Subject);

            // An empty string stands for no HPI-O in the subject.
            return match.Success ? match.Value : string.Empty;
        }

        internal static string ExtractCertificatePolicyOid(byte[] certificate)
        {
            var parser = new X509CertificateParser();
            var cert = parser.ReadCertificate(certificate);

            // The certificate policies extension is a sequence of policies, each itself a sequence
            // whose object identifier is read.
            var policies = (Asn1Sequence)(cert.CertificateStructure.TbsCertificate.Extensions.GetExtension(X509Extensions.CertificatePolicies).GetParsedValue() as DerSequence);
            foreach (var policy in policies)
            {
                var policySequence = policy as DerSequence;
                if (policySequence != null)
                {
                    foreach (var element in (Asn1Sequence)policySequence)
                    {
                        var oid = element as DerObjectIdentifier;
                        if (oid != null)
                        {
                            // The first identifier found is returned, so only the first policy's
                            // OID is ever reported.
                            return oid.Id;
                        }
                    }
                }
            }

            // This returns null when no policy sequence contains an object identifier.
            return default(string);
        }

        internal static string ExtractCertificatePolicyOid(X509Certificate2 certificate)
        {
            return ExtractCertificatePolicyOid(certificate.Export(X509ContentType.Cert));
        }
    }
}
