// Stand-in for the Torvirix vendor library (secure messaging): XSP 2010 signed and encrypted
// payloads for SMD, built and read with the framework's System.Security.Cryptography.Xml.
// Signing: an XML signature (exclusive c14n, RSA-SHA256, SHA-256 digest) over the
// signedPayloadData element, carrying the signing certificate. Encryption: the signed payload
// element encrypted with a fresh AES-256-CBC key, the key encrypted with RSA PKCS#1 v1.5 to the
// receiver's certificate, named by its subject key identifier.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using Torvirix.Xsp;

namespace Torvirix.VendorLibrary.SM.SMD
{
    /// <summary>
    /// Signs, verifies, encrypts and unwraps XSP payloads held in XML documents.
    /// </summary>
    public static class XspExtensions
    {
        private const string Prefix = "sp";
        private const string EncryptedPrefix = "ep";
        private const string PayloadIdAttribute = "id";

        /// <summary>
        /// Wraps the document in a signedPayload and signs the wrapped data with the certificate's
        /// private key.
        /// </summary>
        /// <param name="document">The payload document; its root element is signed.</param>
        /// <param name="signingCertificate">Certificate with the private key to sign with.</param>
        /// <returns>The signedPayload document.</returns>
        public static XmlDocument XspSign(this XmlDocument document, X509Certificate2 signingCertificate)
        {
            if (document == null || document.DocumentElement == null)
            {
                throw new ArgumentException("The document to sign has no root element.", "document");
            }
            if (signingCertificate == null)
            {
                throw new ArgumentNullException("signingCertificate");
            }

            RSA signingKey;
            try
            {
                signingKey = signingCertificate.HasPrivateKey ? signingCertificate.GetRSAPrivateKey() : null;
            }
            catch (CryptographicException ex)
            {
                throw new XspException("The private key of the signing certificate cannot be read.", ex);
            }
            if (signingKey == null)
            {
                throw new XspException("The signing certificate has no RSA private key.");
            }

            XmlDocument signed = new XmlDocument { PreserveWhitespace = true };
            XmlElement root = signed.CreateElement(Prefix, "signedPayload", XspNamespaces.SignedPayload);
            signed.AppendChild(root);
            XmlElement signatures = signed.CreateElement(Prefix, "signatures", XspNamespaces.SignedPayload);
            root.AppendChild(signatures);
            XmlElement payloadData = signed.CreateElement(Prefix, "signedPayloadData", XspNamespaces.SignedPayload);
            string id = "Id_" + Guid.NewGuid().ToString("D");
            payloadData.SetAttribute(PayloadIdAttribute, id);
            payloadData.AppendChild(signed.ImportNode(document.DocumentElement, true));
            root.AppendChild(payloadData);

            try
            {
                SignedXml signedXml = new SignedXml(signed) { SigningKey = signingKey };
                signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;
                signedXml.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA256Url;
                Reference reference = new Reference("#" + id) { DigestMethod = SignedXml.XmlDsigSHA256Url };
                reference.AddTransform(new XmlDsigExcC14NTransform());
                signedXml.AddReference(reference);
                KeyInfo keyInfo = new KeyInfo();
                keyInfo.AddClause(new KeyInfoX509Data(signingCertificate));
                signedXml.KeyInfo = keyInfo;
                signedXml.ComputeSignature();
                signatures.AppendChild(signed.ImportNode(signedXml.GetXml(), true));
            }
            catch (CryptographicException ex)
            {
                throw new XspException("The payload could not be signed.", ex);
            }

            return signed;
        }

        /// <summary>
        /// The digest values of the references of every signature in a signedPayload document, in
        /// document order.
        /// </summary>
        /// <param name="document">The signedPayload document.</param>
        /// <returns>The digest values.</returns>
        public static IList<byte[]> XspGetDigestValues(this XmlDocument document)
        {
            List<byte[]> digests = new List<byte[]>();
            foreach (XmlElement signature in GetSignatures(document))
            {
                foreach (XmlElement digest in signature.GetElementsByTagName("DigestValue", XspNamespaces.XmlDsig))
                {
                    digests.Add(Convert.FromBase64String(digest.InnerText.Trim()));
                }
            }
            return digests;
        }

        /// <summary>
        /// Checks every signature of a signedPayload document: it must cover the signed payload
        /// data, carry its certificate and be valid for that certificate's key; the certificate is
        /// then given to the verifier.
        /// </summary>
        /// <param name="document">The signedPayload document.</param>
        /// <param name="certificateVerifier">Decides whether each signing certificate is trusted.</param>
        public static void XspVerifySignature(this XmlDocument document, ICertificateVerifier certificateVerifier)
        {
            XmlElement payloadData = GetPayloadData(document);
            string payloadReference = "#" + payloadData.GetAttribute(PayloadIdAttribute);
            IList<XmlElement> signatures = GetSignatures(document);
            if (signatures.Count == 0)
            {
                throw new XspException("The signed payload has no signature.");
            }

            foreach (XmlElement signature in signatures)
            {
                SignedXml signedXml = new SignedXml(document);
                X509Certificate2 certificate;
                try
                {
                    signedXml.LoadXml(signature);
                    certificate = signedXml.KeyInfo.OfType<KeyInfoX509Data>()
                        .SelectMany(data => data.Certificates == null ? Enumerable.Empty<X509Certificate2>() : data.Certificates.Cast<X509Certificate2>())
                        .FirstOrDefault();
                }
                catch (CryptographicException ex)
                {
                    throw new XspException("A signature of the signed payload cannot be read.", ex);
                }
                if (certificate == null)
                {
                    throw new XspException("A signature of the signed payload does not carry its signing certificate.");
                }
                if (!signedXml.SignedInfo.References.Cast<Reference>().Any(r => r.Uri == payloadReference))
                {
                    throw new XspException("A signature of the signed payload does not cover the signed payload data.");
                }

                bool valid;
                try
                {
                    valid = signedXml.CheckSignature(certificate, true);
                }
                catch (CryptographicException ex)
                {
                    throw new XspException("A signature of the signed payload could not be checked.", ex);
                }
                if (!valid)
                {
                    throw new XspException("A signature of the signed payload is not valid.");
                }

                if (certificateVerifier != null)
                {
                    certificateVerifier.Verify(certificate);
                }
            }
        }

        /// <summary>
        /// The payload inside a signedPayload document, as a document of its own.
        /// </summary>
        /// <param name="document">The signedPayload document.</param>
        /// <returns>The payload document.</returns>
        public static XmlDocument XspGetPayloadFromSignedDocument(this XmlDocument document)
        {
            XmlElement payload = GetPayloadData(document).ChildNodes.OfType<XmlElement>().FirstOrDefault();
            if (payload == null)
            {
                throw new XspException("The signed payload data is empty.");
            }

            XmlDocument result = new XmlDocument();
            result.AppendChild(result.ImportNode(payload, true));
            return result;
        }

        /// <summary>
        /// Encrypts the document's root element for the holder of the certificate's private key,
        /// giving an encryptedPayload document.
        /// </summary>
        /// <param name="document">The document to encrypt (a signedPayload).</param>
        /// <param name="encryptionCertificate">The receiver's encryption certificate.</param>
        /// <returns>The encryptedPayload document.</returns>
        public static XmlDocument XspEncrypt(this XmlDocument document, X509Certificate2 encryptionCertificate)
        {
            if (document == null || document.DocumentElement == null)
            {
                throw new ArgumentException("The document to encrypt has no root element.", "document");
            }
            if (encryptionCertificate == null)
            {
                throw new ArgumentNullException("encryptionCertificate");
            }

            RSA publicKey = encryptionCertificate.GetRSAPublicKey();
            if (publicKey == null)
            {
                throw new XspException("The encryption certificate has no RSA public key.");
            }

            XmlDocument encrypted = new XmlDocument { PreserveWhitespace = true };
            XmlElement root = encrypted.CreateElement(EncryptedPrefix, "encryptedPayload", XspNamespaces.EncryptedPayload);
            encrypted.AppendChild(root);
            XmlElement keys = encrypted.CreateElement(EncryptedPrefix, "keys", XspNamespaces.EncryptedPayload);
            root.AppendChild(keys);
            XmlElement payloadData = encrypted.CreateElement(EncryptedPrefix, "encryptedPayloadData", XspNamespaces.EncryptedPayload);
            root.AppendChild(payloadData);

            try
            {
                using (AesManaged sessionKey = new AesManaged { KeySize = 256, Mode = CipherMode.CBC })
                {
                    sessionKey.GenerateKey();
                    sessionKey.GenerateIV();

                    EncryptedXml encryptedXml = new EncryptedXml();
                    EncryptedData encryptedData = new EncryptedData
                    {
                        Type = EncryptedXml.XmlEncElementUrl,
                        EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncAES256Url),
                        CipherData = new CipherData(encryptedXml.EncryptData(document.DocumentElement, sessionKey, false))
                    };

                    EncryptedKey encryptedKey = new EncryptedKey
                    {
                        EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncRSA15Url),
                        CipherData = new CipherData(EncryptedXml.EncryptKey(sessionKey.Key, publicKey, false))
                    };
                    KeyInfoX509Data keyName = new KeyInfoX509Data();
                    keyName.AddSubjectKeyId(GetSubjectKeyIdentifier(encryptionCertificate));
                    encryptedKey.KeyInfo.AddClause(keyName);

                    keys.AppendChild(encrypted.ImportNode(encryptedKey.GetXml(), true));
                    payloadData.AppendChild(encrypted.ImportNode(encryptedData.GetXml(), true));
                }
            }
            catch (CryptographicException ex)
            {
                throw new XspException("The payload could not be encrypted.", ex);
            }

            return encrypted;
        }

        /// <summary>
        /// The certificate's subject key identifier; one is derived from the public key when the
        /// certificate has no such extension.
        /// </summary>
        private static byte[] GetSubjectKeyIdentifier(X509Certificate2 certificate)
        {
            X509SubjectKeyIdentifierExtension extension = certificate.Extensions.OfType<X509SubjectKeyIdentifierExtension>().FirstOrDefault()
                ?? new X509SubjectKeyIdentifierExtension(certificate.PublicKey, false);
            string hex = extension.SubjectKeyIdentifier;
            byte[] ski = new byte[hex.Length / 2];
            for (int i = 0; i < ski.Length; i++)
            {
                ski[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return ski;
        }

        private static IList<XmlElement> GetSignatures(XmlDocument document)
        {
            XmlElement root = GetSignedPayload(document);
            return root.ChildNodes.OfType<XmlElement>()
                .Where(e => e.LocalName == "signatures" && e.NamespaceURI == XspNamespaces.SignedPayload)
                .SelectMany(e => e.ChildNodes.OfType<XmlElement>())
                .Where(e => e.LocalName == "Signature" && e.NamespaceURI == XspNamespaces.XmlDsig)
                .ToList();
        }

        private static XmlElement GetPayloadData(XmlDocument document)
        {
            XmlElement payloadData = GetSignedPayload(document).ChildNodes.OfType<XmlElement>()
                .FirstOrDefault(e => e.LocalName == "signedPayloadData" && e.NamespaceURI == XspNamespaces.SignedPayload);
            if (payloadData == null)
            {
                throw new XspException("The signed payload has no signedPayloadData element.");
            }
            return payloadData;
        }

        private static XmlElement GetSignedPayload(XmlDocument document)
        {
            XmlElement root = document == null ? null : document.DocumentElement;
            if (root == null || root.LocalName != "signedPayload" || root.NamespaceURI != XspNamespaces.SignedPayload)
            {
                throw new XspException("The document is not a signed payload.");
            }
            return root;
        }
    }
}
