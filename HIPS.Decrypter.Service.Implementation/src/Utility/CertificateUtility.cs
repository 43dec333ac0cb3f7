/*
 * Finds certificates in the local machine store by subject key identifier, and checks that a
 * decrypted message was signed by the organisation it claims to come from.
 * VerifyCertificateIdentity drives the check. It deserialises the signed payload bytes,
 * IdentifySigningCertificate finds the first embedded certificate, and GetOrganisationIdentifier
 * takes the URI from that certificate's subjectAltName. Each failure along this path becomes a
 * standard fault from FaultUtility, and so does a mismatch with the sender named in the metadata.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using HIPS.Decrypter.Service.Contract.Types;
using HIPS.Decrypter.Service.Contract.Types.Umr;
using HIPS.Decrypter.Service.Implementation.Configuration;
using System.Xml.Serialization;
using System.IO;

namespace HIPS.Decrypter.Service.Implementation.Utility
{
    public class CertificateUtility
    {
        /// <summary>
        /// The well-known object identifier of the subject key identifier extension.
        /// </summary>
        private const string SubjectKeyIdentifierOid = "2.5.29.14";

        public static X509Certificate2 GetCertificate(string ski)
        {
            // This constructor opens the personal (My) store of the local machine. Because
            // validOnly is true below, only certificates that pass chain validation are returned,
            // so an expired or untrusted match counts as not found.
            X509Store localMachineStore = new X509Store(StoreLocation.LocalMachine);
            localMachineStore.Open(OpenFlags.ReadOnly);
            X509Certificate2Collection certificateCollection = localMachineStore.Certificates.Find(X509FindType.FindBySubjectKeyIdentifier, ski, true);
            // Exactly one match is returned and more than one raises a fault. No match gives null,
            // which callers must handle.
            if (certificateCollection.Count == 1)
            {
                return certificateCollection[0];
            }

            if (certificateCollection.Count > 1)
            {
                throw FaultUtility.MakeStandardFault(StandardErrorCodeType.Item1, "More than one certificate with given SKI.");
            }

            return null;
        }

        public static string GetSubjectKeyIdentifier(X509Certificate2 certificate)
        {
            // The indexer gives null when the extension is absent, and the as cast keeps the
            // result null instead of throwing. The value returned is the hex string that
            // GetCertificate searches by.
            X509SubjectKeyIdentifierExtension skiExtension = certificate.Extensions[SubjectKeyIdentifierOid] as X509SubjectKeyIdentifierExtension;
            if (skiExtension != null)
            {
                return skiExtension.SubjectKeyIdentifier;
            }

            return null;
        }

        /// <summary>
        /// This method reads the signing certificate (whose SKI is attached to the SignedPayload signature)
        /// from the SignedPayload and compares the referenced Organisation Identifer with the one declared
        /// in the message's metadata.
        /// </summary>
        /// <param name="unsealedMessage"></param>
        public static void VerifyCertificateIdentity(UnsealedMessageType unsealedMessage)
        {
            using (var SignedPayloadStream = new MemoryStream(unsealedMessage.signedPayload))
            {
                var SignedPayloadReader = new XmlSerializer(typeof(SignedPayloadType));
                var signedPayload = SignedPayloadReader.Deserialize(SignedPayloadStream) as SignedPayloadType;
                var signingCertificate = CertificateUtility.IdentifySigningCertificate(signedPayload);
                var senderOrganisation = unsealedMessage.metadata.senderOrganisation;

                // String != is an ordinal, case-sensitive comparison, so the metadata must carry
                // the identifier in exactly the normalised form that GetOrganisationIdentifier
                // returns.
                if (signingCertificate != senderOrganisation)
                {
                    throw FaultUtility.MakeStandardFault(
                        StandardErrorCodeType.Item5,
                        "Sender identity " + senderOrganisation + " does not match signing certificate identity " + signingCertificate + ".");
                }
            }
        }

        private static string IdentifySigningCertificate(SignedPayloadType signedPayload)
        {
            // Signatures and key info items are walked in document order, and the first
            // certificate found decides the result. Later signatures are not examined.
            foreach (SignatureType signature in signedPayload.signatures)
            {
                foreach (object o in signature.KeyInfo.Items)
                {
                    if (o is X509DataType)
                    {
                        X509DataType x509data = o as X509DataType;
                        for (int j = 0; j < x509data.Items.Length; j++)
                        {
                            // ItemsElementName names each entry of Items at the same index, so
                            // only entries tagged X509Certificate are treated as certificate
                            // bytes.
                            if (x509data.ItemsElementName[j] == ItemsChoiceType.X509Certificate)
                            {
                                var certificateData = x509data.Items[j] as Byte[];
                                try
                                {
                                    // When the platform cannot parse the bytes it raises
                                    // CryptographicException, which is turned into a fault that
                                    // carries its message.
                                    return GetOrganisationIdentifier(new X509Certificate2(certificateData));
                                }
                                catch (CryptographicException e)
                                {
                                    throw FaultUtility.MakeStandardFault(
                                        StandardErrorCodeType.Item13,
                                        "Invalid signing certificate: " + e.Message);
                                }
                            }
                        }
                    }
                }
            }

            throw FaultUtility.MakeStandardFault(
                StandardErrorCodeType.Item13,
                "Signing certificate was not correctly referenced.");
        }

        private static string GetOrganisationIdentifier(X509Certificate2 cert)
        {
            string[] altNames;
            try
            {
                altNames = cert.Extensions["2.5.29.17"].Format(false).Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
            }
            catch (Exception)
            {
                throw FaultUtility.MakeStandardFault(
                    StandardErrorCodeType.Item4,
                    "Signing certificate does not contain a subjectAltName extension.");
            }

            // The first entry that starts with URL= after FormatAltName wins, and other kinds of
            // entry are passed over.
            foreach (string altName in altNames)
            {
                string prefix = "URL=";
                string name = SMD.Service.Implementation.Utility.CertificateUtility.FormatAltName(altName);
                if (name.StartsWith(prefix))
                {
                    // For example, the entry "URL= uri " yields "uri" once the prefix is cut and
                    // the spaces are trimmed. The hpi-o namespace spelling is then rewritten to
                    // hpio so that it can equal the sender in the metadata.
                    return name.Substring(prefix.Length).Trim()
                        .Replace("http://ns.electronichealth.net.au/id/hi/hpi-o/1.0", "http://ns.electronichealth.net.au/id/hi/hpio/1.0");
                }
            }

            throw FaultUtility.MakeStandardFault(
                StandardErrorCodeType.Item4,
                "Signing certificate's subjectAltName extension has no entry with URI type.");
        }
    }
}
