/*
 * Makes certificates with BouncyCastle for each test run: a CA, a signer issued by that CA, and a
 * self-signed signer. The signers are handed out as X509Certificate2 objects made from PKCS#12
 * data. The constructor adds the CA to the current user's Root store and writes an empty
 * revocation list for it. Dispose removes both, so the class must be disposed after use, as an
 * xUnit class fixture is.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Extension;
using BcCertificate = Org.BouncyCastle.X509.X509Certificate;

namespace HIPS.CommonBusinessLogic.Tests
{
    /// <summary>
    /// The certificates the CDA package tests sign with, made for the test run: an organisation's
    /// signing certificate issued by a test CA that the run trusts (the CA in the user's trusted
    /// roots, with an empty revocation list in Mono's user trust folder, where Mono's chain
    /// building looks for the CA's revocation list), and a self-signed certificate nobody trusts.
    /// </summary>
    public sealed class CdaTestCertificates : IDisposable
    {
        /// <summary>
        /// The CA's public certificate, kept so Dispose removes the same certificate it added.
        /// </summary>
        private readonly X509Certificate2 root;

        /// <summary>
        /// Where the revocation list was written, so Dispose deletes that file.
        /// </summary>
        private readonly string revocationListPath;

        public CdaTestCertificates()
        {
            AsymmetricCipherKeyPair rootKey = NewKey();
            // A GUID in the CA's name keeps each run's CA distinct in the store; a null issuer
            // makes it self-signed.
            BcCertificate rootCertificate = Issue("CN=HIPS CDA Test CA " + Guid.NewGuid(), rootKey.Public, null, rootKey, true);
            // Only the encoded certificate is loaded, so the Root store gets the CA without its
            // private key.
            root = new X509Certificate2(rootCertificate.GetEncoded());

            AsymmetricCipherKeyPair signerKey = NewKey();
            // Issued under the CA's subject and signed with the CA's key, so its chain ends at the
            // installed root.
            TrustedSigner = ToPfx(Issue("CN=HIPS CDA Test Organisation", signerKey.Public, rootCertificate, rootKey, false), signerKey);

            AsymmetricCipherKeyPair untrustedKey = NewKey();
            // Issuer null and its own key: self-signed, and outside the trusted roots.
            UntrustedSigner = ToPfx(Issue("CN=HIPS CDA Untrusted Organisation", untrustedKey.Public, null, untrustedKey, false), untrustedKey);

            // A list with no revoked entries, valid from yesterday to 30 days ahead, signed by the
            // CA.
            X509V2CrlGenerator crl = new X509V2CrlGenerator();
            crl.SetIssuerDN(rootCertificate.SubjectDN);
            crl.SetThisUpdate(DateTime.UtcNow.AddDays(-1));
            crl.SetNextUpdate(DateTime.UtcNow.AddDays(30));
            // The authority key identifier ties the list to the CA's key.
            crl.AddExtension(X509Extensions.AuthorityKeyIdentifier, false, new AuthorityKeyIdentifierStructure(rootCertificate));
            // A GUID in the file name keeps runs from overwriting one another's list.
            revocationListPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "certs", "Trust", "hips-cda-test-" + Guid.NewGuid().ToString("N") + ".crl");
            Directory.CreateDirectory(Path.GetDirectoryName(revocationListPath));
            File.WriteAllBytes(revocationListPath, crl.Generate(new Asn1SignatureFactory("SHA256WITHRSA", rootKey.Private)).GetEncoded());

            X509Store store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(root);
            store.Close();
        }

        /// <summary>The trusted organisation's signing certificate, with its private key.</summary>
        public X509Certificate2 TrustedSigner { get; private set; }

        /// <summary>A self-signed certificate with its private key, trusted by nobody.</summary>
        public X509Certificate2 UntrustedSigner { get; private set; }

        public void Dispose()
        {
            // Reopens the current user's Root store to take out the CA the constructor added.
            X509Store store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Remove(root);
            store.Close();
            File.Delete(revocationListPath);
        }

        private static AsymmetricCipherKeyPair NewKey()
        {
            RsaKeyPairGenerator generator = new RsaKeyPairGenerator();
            // Each call makes a new 2048-bit RSA key pair.
            generator.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            return generator.GenerateKeyPair();
        }

        private static BcCertificate Issue(string subject, AsymmetricKeyParameter publicKey, BcCertificate issuer, AsymmetricCipherKeyPair issuerKey, bool isAuthority)
        {
            X509V3CertificateGenerator generator = new X509V3CertificateGenerator();
            generator.SetSerialNumber(BigInteger.ValueOf(DateTime.UtcNow.Ticks));
            // With no issuer the issuer name is the subject's own, making the certificate
            // self-signed.
            generator.SetIssuerDN(issuer == null ? new X509Name(subject) : issuer.SubjectDN);
            generator.SetSubjectDN(new X509Name(subject));
            // Valid from a day ago to 30 days ahead, so the run falls inside the validity period.
            generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            generator.SetNotAfter(DateTime.UtcNow.AddDays(30));
            generator.SetPublicKey(publicKey);
            // Basic constraints are marked critical, with the CA flag set only when isAuthority is
            // true.
            generator.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(isAuthority));
            return generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", issuerKey.Private));
        }

        private static X509Certificate2 ToPfx(BcCertificate certificate, AsymmetricCipherKeyPair key)
        {
            // The key and its certificate are stored under one alias, then saved and reloaded with
            // the same password, so the certificate comes back with its private key, marked
            // exportable.
            Pkcs12Store store = new Pkcs12StoreBuilder().Build();
            store.SetKeyEntry("signer", new AsymmetricKeyEntry(key.Private), new[] { new X509CertificateEntry(certificate) });
            using (MemoryStream pfx = new MemoryStream())
            {
                store.Save(pfx, "test".ToCharArray(), new SecureRandom());
                return new X509Certificate2(pfx.ToArray(), "test", X509KeyStorageFlags.Exportable);
            }
        }
    }
}
