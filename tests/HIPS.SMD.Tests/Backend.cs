/*
 * Provides the shared fixture and helpers for tests that talk to the back end. The constructor
 * probes two local ports and runs start-backend.sh only if either port is closed, remembering
 * whether it did so. Dispose deletes the sealed-message files these helpers produced, and stops
 * the back end only when this instance started it. Sealed builds signed and encrypted messages
 * using certificates found in the machine store by subject key identifier. Forwarded and Response
 * add the metadata that routing supplies, and Call runs one operation on a WCF proxy. xUnit makes
 * one instance for the Backend collection and disposes of it after the collection's last test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.ServiceModel;
using System.Text;
using System.Xml;
using HIPS.SMD.Service.Contract.Types;
using Xunit;
using Smd = HIPS.SMD.Service.Contract.Types.Smd;
using Trd = HIPS.SMD.Service.Contract.Types.Trd;

namespace HIPS.SMD.Tests
{
    /// <summary>
    /// Starts the back end with start-backend.sh unless both hosts already answer, and stops what it started.
    /// </summary>
    public sealed class Backend : IDisposable
    {
        /// <summary>
        /// Organisation ids are this namespace followed by the organisation's number.
        /// </summary>
        public const string Hpio = "http://ns.electronichealth.net.au/id/hi/hpio/1.0/";
        public const string Local = Hpio + "8003621111111111", Partner = Hpio + "8003622222222227";
        /// <summary>
        /// These hex strings are subject key identifiers. Certificate finds certificates by them,
        /// and Sealed parses one into the key reference bytes.
        /// </summary>
        public const string LocalTls = "1101000000000000000000000000000000000001", LocalEnc = "1102000000000000000000000000000000000002";
        public const string PartnerTls = "2201000000000000000000000000000000000001", PartnerEnc = "2202000000000000000000000000000000000002";
        /// <summary>
        /// Holds the invocation id of every message Sealed has made, gathered across tests for
        /// Dispose's cleanup. A ConcurrentBag lets tests on different threads add ids.
        /// </summary>
        private static readonly System.Collections.Concurrent.ConcurrentBag<string> Made = new System.Collections.Concurrent.ConcurrentBag<string>();
        /// <summary>
        /// True only when this instance ran the start script, so Dispose never stops a back end it
        /// found already running.
        /// </summary>
        private readonly bool started;

        public Backend()
        {
            // If either port doesn't answer, the script runs with no argument to start the back
            // end.
            if (!Answers(8401) || !Answers(8402))
            {
                Run(string.Empty);
                this.started = true;
            }
        }

        public void Dispose()
        {
            // The sealed messages made here carry no route record of a transport response delivery, which the P2P
            // message receipt schedulers can't read: those the tests left in the SMD stores go, so that the schedulers
            // go on to the messages of the P2P tests.
            foreach (string id in Made)
            {
                foreach (string organisation in new[] { "local", "partner" })
                {
                    string folder = "/var/lib/hips-backend/" + organisation + "/sealed/receive";
                    // Substring(9) drops the "urn:uuid:" prefix that Sealed put on the id, leaving
                    // the GUID that file names are matched on. A missing folder yields no files.
                    foreach (string file in Directory.Exists(folder) ? Directory.GetFiles(folder, "*" + id.Substring(9) + "*") : new string[0])
                    {
                        File.Delete(file);
                    }
                }
            }

            if (this.started)
            {
                Run("stop");
            }
        }

        /// <summary>Calls a proxy once and aborts it.</summary>
        public static TResult Call<TProxy, TResult>(TProxy proxy, Func<TProxy, TResult> call) where TProxy : ICommunicationObject
        {
            // Abort runs in finally even when the call throws. Unlike Close, it doesn't throw on a
            // channel faulted by a FaultException, so the test sees the original fault.
            try { return call(proxy); } finally { proxy.Abort(); }
        }

        public static X509Certificate2 Certificate(string ski)
        {
            var store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadOnly);
            // validOnly is false, so test certificates match without any chain check. When nothing
            // matches, the collection is empty and the indexer throws.
            return store.Certificates.Find(X509FindType.FindBySubjectKeyIdentifier, ski, false)[0];
        }

        /// <summary>
        /// A sealed message: a signed payload (signed with the signer's certificate, which names the sender) encrypted
        /// with AES-256 under a key encrypted (RSA PKCS#1 v1.5, as HIPS.Decrypter.Service.Implementation decrypts) for the given certificate.
        /// </summary>
        public static Smd.SealedMessageType Sealed(string sender, string receiver, string encryptFor, string signer)
        {
            // PreserveWhitespace keeps the text exactly as loaded, so the signed content is
            // unchanged when the document is serialised.
            var payload = new XmlDocument { PreserveWhitespace = true };
            payload.LoadXml("<sp:signedPayload xmlns:sp='http://ns.electronichealth.net.au/xsp/xsd/SignedPayload/2010'><sp:signatures/>"
                + "<sp:signedPayloadData id='Id_1'><data>clinical document</data></sp:signedPayloadData></sp:signedPayload>");
            var signing = Certificate(signer);
            var signature = new SignedXml(payload) { SigningKey = signing.PrivateKey };
            // The reference covers only the element with id Id_1, not the whole document. Placing
            // the signature inside sp:signatures afterwards therefore doesn't change what was
            // signed.
            signature.AddReference(new Reference("#Id_1"));
            // KeyInfo carries the signer's certificate, so a verifier needs no other copy of it.
            signature.KeyInfo.AddClause(new KeyInfoX509Data(signing));
            signature.ComputeSignature();
            // FirstChild is sp:signatures, the root's first child as written in the markup above.
            payload.DocumentElement.FirstChild.AppendChild(payload.ImportNode(signature.GetXml(), true));

            // A fresh AesManaged has a random key and IV. With content false, EncryptData encrypts
            // the whole payload element, not just its children.
            var aes = new AesManaged { KeySize = 256 };
            var data = new EncryptedData { Type = EncryptedXml.XmlEncElementUrl, EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncAES256Url) };
            data.CipherData.CipherValue = new EncryptedXml().EncryptData(payload.DocumentElement, aes, false);
            var key = new EncryptedKey { EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncRSA15Url) };
            // Passing false selects PKCS#1 v1.5 rather than OAEP, which matches the RSA 1.5 method
            // named on the key.
            key.CipherData.CipherValue = EncryptedXml.EncryptKey(aes.Key, (RSA)Certificate(encryptFor).PublicKey.Key, false);
            var keyId = new KeyInfoX509Data();
            // The key names its recipient by the certificate's subject key identifier, parsed from
            // hex into bytes.
            keyId.AddSubjectKeyId(SoapHexBinary.Parse(encryptFor).Value);
            key.KeyInfo.AddClause(keyId);

            // The route record holds a single entry, for the sealed-message delivery interaction
            // only.
            var message = new Smd.SealedMessageType
            {
                metadata = new Smd.MessageMetadataType
                {
                    creationTime = DateTime.UtcNow, invocationId = "urn:uuid:" + Guid.NewGuid(), senderOrganisation = sender, receiverOrganisation = receiver,
                    serviceCategory = "test", serviceInterface = "http://ns.electronichealth.net.au/smd/intf/SealedMessageDelivery/TLS/2010",
                    routeRecord = new[] { new Smd.RouteRecordEntryType { interaction = new InteractionType { serviceCategory = "test", serviceInterface = "http://ns.electronichealth.net.au/smd/intf/SealedMessageDelivery/TLS/2010" } } }
                },
                encryptedPayload = new EncryptedPayloadType
                {
                    keys = new EncryptedPayloadKeysType { EncryptedKey = new[] { key.GetXml() } },
                    encryptedPayloadData = new EncryptedPayloadDataType { EncryptedData = data.GetXml() }
                }
            };
            // Registering the id here lets Dispose find this message's files later.
            Made.Add(message.metadata.invocationId);
            return message;
        }

        /// <summary>
        /// A metadata value as text content, or as UTF-8 bytes as HIPS.P2P.Resource.Smd gives it (xsi:type="xsd:base64Binary").
        /// </summary>
        public static object Text(string value, bool bytes = false)
        {
            // XmlSerializer writes an XmlNode[] as element text and a byte[] as base64 binary.
            // These are the two shapes the tests compare.
            return bytes ? (object)Encoding.UTF8.GetBytes(value) : new XmlNode[] { new XmlDocument().CreateTextNode(value) };
        }

        /// <summary>Adds the forwarding metadata HIPS.P2P.Resource.Smd adds: the receiver's SMD endpoint and encryption certificate.</summary>
        public static Smd.SealedMessageType Forwarded(Smd.SealedMessageType message, string url, string receiverCertificate, bool bytes = false)
        {
            // The PEM holds the certificate's DER bytes as one base64 line, with no 64-character
            // wrapping.
            string pem = "-----BEGIN CERTIFICATE-----\n" + Convert.ToBase64String(Certificate(receiverCertificate).RawData) + "\n-----END CERTIFICATE-----\n";
            // This replaces any transport metadata already on the message. The method changes and
            // returns the same object, not a copy.
            message.metadata.otherTransportMetadata = new[]
            {
                new Smd.OtherTransportMetadataEntryType { metadataType = "http://torvirix.hips.smd/smd/SealedMessageDelivery/serviceEndpoint", metadataValue = Text(url, bytes) },
                new Smd.OtherTransportMetadataEntryType { metadataType = "http://torvirix.hips.smd/smd/SealedMessageDelivery/certificate", metadataValue = Text(pem, bytes) }
            };
            return message;
        }

        /// <summary>
        /// A transport response about a sealed message, from the source organisation to the sender; with forwardTo, the
        /// next hop's endpoint as HIPS.P2P.Resource.Smd gives it (UTF-8 bytes).
        /// </summary>
        public static Trd.TransportResponseType Response(string invocationId, string source, string sender, string receiver, string forwardTo = null)
        {
            var metadata = new Trd.TransportResponseMetadataType
            {
                transportResponseTime = DateTime.UtcNow, responseId = "urn:uuid:" + Guid.NewGuid(), invocationId = invocationId, serviceCategory = "test",
                sourceOrganisation = source, senderOrganisation = sender, receiverOrganisation = receiver
            };
            // Without forwardTo, the metadata has no extra entries. With it, the endpoint is
            // always given as UTF-8 bytes.
            if (forwardTo != null)
            {
                metadata.otherTransportMetadata = new[] { new Smd.OtherTransportMetadataEntryType { metadataType = "http://torvirix.hips.smd/smd/TransportResponseDelivery/serviceEndpoint", metadataValue = Encoding.UTF8.GetBytes(forwardTo) } };
            }

            // Every response built here is final and a success with code OK.
            return new Trd.TransportResponseType { metadata = metadata, final = true, deliveryResponse = new Trd.DeliveryResponseType { responseClass = Trd.ResponseClassType.Success, responseCode = "OK" } };
        }

        /// <summary>
        /// Any TCP connection accepted on the loopback port counts as an answer. A refused
        /// connection raises SocketException and gives false.
        /// </summary>
        private static bool Answers(int port)
        {
            try
            {
                using (var client = new TcpClient())
                {
                    client.Connect("127.0.0.1", port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        private static void Run(string argument)
        {
            var folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Walks up from the test binaries' folder to the first ancestor that holds
            // start-backend.sh.
            while (!File.Exists(Path.Combine(folder.FullName, "start-backend.sh")))
            {
                folder = folder.Parent;
            }

            // The script runs under bash and is waited for. A nonzero exit code throws, which in
            // the constructor fails the whole collection.
            using (var process = Process.Start(new ProcessStartInfo("bash", Path.Combine(folder.FullName, "start-backend.sh") + " " + argument) { UseShellExecute = false }))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException("start-backend.sh " + argument + " failed: " + process.ExitCode);
                }
            }
        }
    }

    /// <summary>
    /// Binds the name used in [Collection("Backend")] to one shared Backend instance.
    /// </summary>
    [CollectionDefinition("Backend")]
    public class BackendCollection : ICollectionFixture<Backend>
    {
    }
}
