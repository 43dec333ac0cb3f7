/*
 * Unwraps an encrypted payload element and returns the signedPayload element inside it. The input
 * is copied into a new document, which must hold exactly one EncryptedKey and one EncryptedData
 * element. The session key is unwrapped with the private key of a configured certificate, picked
 * by the subject key identifier in the key's KeyInfo. The data is then AES-decrypted and replaced
 * in that document. Every failure is raised as a standard fault built by FaultUtility.
 */
using System;
using System.Xml;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using HIPS.Decrypter.Service.Contract.Types;
using HIPS.Decrypter.Service.Implementation.Configuration;

namespace HIPS.Decrypter.Service.Implementation.Utility
{
    /// <summary>
    /// A helper class used to decrypt a SecureMessage element of a UnsealedMessage element.
    /// </summary>
    class DecrypterUtility
    {
        private const string SignedPayloadNamespace = @"http://ns.electronichealth.net.au/xsp/xsd/SignedPayload/2010";
        /// <summary>
        /// EncryptedKey and EncryptedData are both looked up in the same XML Encryption namespace.
        /// </summary>
        private const string EncryptedKeyNamespace = @"http://www.w3.org/2001/04/xmlenc#";
        private const string EncryptedDataNamespace = @"http://www.w3.org/2001/04/xmlenc#";

        /// <summary>
        /// This method decrypts an EncryptedPayload element and extracts the SignedPayload element that it contains.
        /// </summary>
        /// <param name="encryptedPayloadElement">The EncryptedPayload element to be decrypted.</param>
        /// <returns></returns>
        public static XmlElement Decrypt(XmlElement encryptedPayloadElement)
        {
            XmlDocument container = new XmlDocument();
            container.PreserveWhitespace = true;
            // The deep import copies the caller's element into this private document, so the
            // in-place replacement done later never alters the caller's XML.
            XmlNode importedNode = container.ImportNode(encryptedPayloadElement, true);
            container.AppendChild(importedNode);

            var encryptedPayload = container.DocumentElement;
            // GetElementsByTagName searches all descendants, so nested matches count too; for
            // example, two EncryptedKey elements give Item7 with "Found incorrect number of
            // EncryptedKey nodes (2)".
            var encryptedKeys = encryptedPayload.GetElementsByTagName("EncryptedKey", EncryptedKeyNamespace);
            var encryptedDatas = encryptedPayload.GetElementsByTagName("EncryptedData", EncryptedDataNamespace);

            if (encryptedKeys.Count != 1)
            {
                throw FaultUtility.MakeStandardFault(
                    StandardErrorCodeType.Item7,
                    "Found incorrect number of EncryptedKey nodes (" + encryptedKeys.Count + ")");
            }

            var encryptedKey = encryptedKeys[0] as XmlElement;

            if (encryptedDatas.Count != 1)
            {
                throw FaultUtility.MakeStandardFault(
                    StandardErrorCodeType.Item7,
                    "Found incorrect number of EncryptedData nodes (" + encryptedDatas.Count + ")");
            }

            var encryptedData = encryptedDatas[0] as XmlElement;

            // This replaces the EncryptedData element in the container with its plaintext, which
            // is why signedPayload can only be searched for afterwards.
            Decrypt(encryptedKey, encryptedData);

            var signedPayloads = encryptedPayload.GetElementsByTagName("signedPayload", SignedPayloadNamespace);
            if (signedPayloads.Count != 1)
            {
                throw FaultUtility.MakeStandardFault(
                    StandardErrorCodeType.Item7,
                    "Found incorrect number of signedPayload nodes (" + signedPayloads.Count + ")");
            }

            // The returned element belongs to the private container document, not to the caller's
            // document.
            var signedPayload = signedPayloads[0] as XmlElement;

            return signedPayload;
        }

        /// <summary>
        /// The steps run in this order: read the key, find its subject key identifier, check it
        /// against the configured internal certificates, load the certificate, unwrap the session
        /// key, then decrypt and replace the data.
        /// </summary>
        private static void Decrypt(XmlElement encryptedKeyElement, XmlElement encryptedDataElement)
        {
            // The EncryptedXml is bound to the container document, so ReplaceData below edits that
            // same document.
            var encryptedXml = new EncryptedXml(encryptedKeyElement.OwnerDocument);

            var encryptedKey = new EncryptedKey();
            encryptedKey.LoadXml(encryptedKeyElement);

            // The value is null when there is no X509Data clause or the clause does not hold
            // exactly one identifier, and it is passed to the configured-list check unchanged.
            string ski = GetSubjectKeyIdentifier(encryptedKey);
            if (!SecureMessagingConfiguration.CertificateConfiguration.InternalCertificates.Contains(ski))
            {
                throw FaultUtility.MakeStandardFault(
                    StandardErrorCodeType.Item11,
                    "The session key was encrypted with the wrong public key");
            }

            X509Certificate2 certificate = CertificateUtility.GetCertificate(ski);

            if (certificate == null)
            {
                throw FaultUtility.MakeStandardFault(
                    StandardErrorCodeType.Item1,
                    "Unable to find configured certificate in local machine store.");
            }

            // Passing false selects PKCS#1 v1.5 padding rather than OAEP for unwrapping the
            // session key with the certificate's RSA private key.
            var skDecrypted = EncryptedXml.DecryptKey(encryptedKey.CipherData.CipherValue, (RSA)certificate.PrivateKey, false);

            if(skDecrypted == null)
            {
                throw FaultUtility.MakeStandardFault(
                    StandardErrorCodeType.Item11,
                    "The session key could not be decrypted");
            }

            var encryptedData = new EncryptedData();
            encryptedData.LoadXml(encryptedDataElement);

            using (var aesAlgorithm = new AesManaged())
            {
                // Only the key is set, because DecryptData takes the IV from the start of the
                // cipher value; the AES key size follows the unwrapped key length.
                aesAlgorithm.Key = skDecrypted;

                var payloadDecrypted = encryptedXml.DecryptData(encryptedData, aesAlgorithm);

                if (payloadDecrypted == null)
                {
                    throw FaultUtility.MakeStandardFault(
                        StandardErrorCodeType.Item11,
                        "The secured payload could not be decrypted");
                }

                encryptedXml.ReplaceData(encryptedDataElement, payloadDecrypted);
            }
        }

        /// <summary>
        /// The first KeyInfoX509Data clause decides the result and later clauses are never looked
        /// at. SubjectKeyIdentifier gives the raw identifier bytes as a hex string, so the bytes
        /// 0x0A 0xFF become "0AFF".
        /// </summary>
        private static string GetSubjectKeyIdentifier(EncryptedKey encryptedKey)
        {
            foreach (KeyInfoClause kic in encryptedKey.KeyInfo)
            {
                if (kic is KeyInfoX509Data)
                {
                    KeyInfoX509Data x509Data = kic as KeyInfoX509Data;
                    if (x509Data.SubjectKeyIds.Count != 1)
                    {
                        return null;
                    }

                    X509SubjectKeyIdentifierExtension ski = new X509SubjectKeyIdentifierExtension((byte[])x509Data.SubjectKeyIds[0], false);
                    return ski.SubjectKeyIdentifier;
                }
            }

            return null;
        }
    }
}
