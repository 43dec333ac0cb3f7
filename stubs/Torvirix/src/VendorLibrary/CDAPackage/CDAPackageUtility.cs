// Stand-in for the Torvirix vendor library (CDA package): writes a CDA package as an IHE XDM zip
// and reads one back. The zip holds IHE_XDM/SUBSET01/CDA_ROOT.XML, the attachments beside it, and
// CDA_SIGN.XML: an eSignature (a manifest with the SHA-256 digest of CDA_ROOT.XML, the signing time
// and the approver) in an XSP signed payload, signed with System.Security.Cryptography.Xml and the
// signing certificate. Reading checks the signature, hands the signing certificate to the caller's
// check, and compares the manifest digest with the root document.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using Torvirix.VendorLibrary.Common;
using Torvirix.VendorLibrary.Common.Utility;
using Torvirix.VendorLibrary.SM.SMD;
using Torvirix.Xsp;

namespace Torvirix.VendorLibrary.CDAPackage
{
    /// <summary>
    /// Creates and extracts signed CDA packages.
    /// </summary>
    public static class CDAPackageUtility
    {
        private const string XdmFolder = "IHE_XDM/";

        private const string SubmissionFolder = XdmFolder + "SUBSET01/";

        private const string ESignatureNamespace = "http://ns.electronichealth.net.au/cdaPackage/xsd/eSignature/2012";

        private const string Sha256DigestMethod = "http://www.w3.org/2001/04/xmlenc#sha256";

        private const string Sha1DigestMethod = "http://www.w3.org/2000/09/xmldsig#sha1";

        /// <summary>
        /// Signs the package with the certificate and writes it as an XDM zip.
        /// </summary>
        /// <param name="package">The package, with its root document and approver.</param>
        /// <param name="signingCertificate">The certificate, with its private key, to sign with.</param>
        /// <returns>The zip.</returns>
        /// <exception cref="ValidationException">The package lacks its root document or approver.</exception>
        /// <exception cref="XspException">The package could not be signed with the certificate.</exception>
        public static byte[] Create(CDAPackage package, X509Certificate2 signingCertificate)
        {
            ValidationBuilder validation = new ValidationBuilder();
            if (validation.ArgumentRequiredCheck("CDAPackage", package))
            {
                if (validation.ArgumentRequiredCheck("CDAPackage.CDADocumentRoot", package.CDADocumentRoot))
                {
                    validation.ArgumentRequiredCheck("CDAPackage.CDADocumentRoot.FileContent", package.CDADocumentRoot.FileContent);
                }
                if (validation.ArgumentRequiredCheck("CDAPackage.Approver", package.Approver))
                {
                    validation.ArgumentRequiredCheck("CDAPackage.Approver.PersonId", package.Approver.PersonId);
                    validation.ArgumentRequiredCheck("CDAPackage.Approver.PersonFamilyName", package.Approver.PersonFamilyName);
                }
            }
            validation.ArgumentRequiredCheck("signingCertificate", signingCertificate);
            validation.ThrowIfInvalid();

            XmlDocument signature = CreateESignature(package).XspSign(signingCertificate);

            using (MemoryStream zip = new MemoryStream())
            {
                using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
                {
                    AddEntry(archive, "README.TXT", Encoding.ASCII.GetBytes(
                        "This media holds one CDA document package in IHE XDM form.\r\n" +
                        "IHE_XDM/SUBSET01/CDA_ROOT.XML is the document, CDA_SIGN.XML its signature,\r\n" +
                        "and the other files of that folder are attachments the document references.\r\n"));
                    AddEntry(archive, "INDEX.HTM", Encoding.ASCII.GetBytes(
                        "<html><head><title>CDA package</title></head><body><p><a href=\"IHE_XDM/SUBSET01/CDA_ROOT.XML\">CDA document</a></p></body></html>"));
                    AddEntry(archive, SubmissionFolder + CDAPackage.RootDocumentFileName, package.CDADocumentRoot.FileContent);
                    AddEntry(archive, SubmissionFolder + CDAPackage.SignatureFileName, ToBytes(signature));
                    foreach (CDAPackageFile attachment in package.CDADocumentAttachments)
                    {
                        AddEntry(archive, SubmissionFolder + attachment.FileName, attachment.FileContent);
                    }
                }
                return zip.ToArray();
            }
        }

        /// <summary>
        /// Reads a package from an XDM zip, verifying its signature and the digest of its root
        /// document.
        /// </summary>
        /// <param name="packageContent">The zip.</param>
        /// <param name="verifyCertificate">The caller's check of the signing certificate; it throws
        /// when the certificate is not trusted.</param>
        /// <returns>The package; its attachment list is empty when there are none.</returns>
        /// <exception cref="ValidationException">The content is not an XDM zip with one CDA package.</exception>
        /// <exception cref="XspException">The signature is missing or invalid, or the root document
        /// does not match the signed digest.</exception>
        public static CDAPackage Extract(byte[] packageContent, VerifyCertificateDelegate verifyCertificate)
        {
            ValidationBuilder validation = new ValidationBuilder();
            validation.ArgumentRequiredCheck("packageContent", packageContent);
            validation.ThrowIfInvalid();

            Dictionary<string, byte[]> files = ReadZip(packageContent, validation);
            validation.ThrowIfInvalid();

            List<string> roots = files.Keys
                .Where(name => name.StartsWith(XdmFolder, StringComparison.OrdinalIgnoreCase)
                    && name.EndsWith("/" + CDAPackage.RootDocumentFileName, StringComparison.OrdinalIgnoreCase)
                    && name.Count(c => c == '/') == 2)
                .ToList();
            if (roots.Count != 1)
            {
                validation.AddValidationMessage("packageContent", string.Format("the package must hold one {0}{{folder}}/{1}, it holds {2}", XdmFolder, CDAPackage.RootDocumentFileName, roots.Count));
                validation.ThrowIfInvalid();
            }
            string folder = roots[0].Substring(0, roots[0].Length - CDAPackage.RootDocumentFileName.Length);
            byte[] root = files[roots[0]];
            byte[] signatureContent;
            if (!files.TryGetValue(folder + CDAPackage.SignatureFileName, out signatureContent))
            {
                throw new XspException(string.Format("The package has no signature ({0}{1}).", folder, CDAPackage.SignatureFileName));
            }

            XmlDocument signature = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
            try
            {
                using (MemoryStream stream = new MemoryStream(signatureContent))
                {
                    signature.Load(stream);
                }
            }
            catch (XmlException ex)
            {
                throw new XspException("The package signature is not well-formed XML.", ex);
            }
            signature.XspVerifySignature(new DelegateCertificateVerifier(verifyCertificate));
            XmlDocument eSignature = signature.XspGetPayloadFromSignedDocument();
            CheckRootDigest(eSignature, root);

            CDAPackage package = new CDAPackage(ReadApprover(eSignature));
            package.CreateRootDocument(root);
            foreach (KeyValuePair<string, byte[]> file in files.Where(f => f.Key.StartsWith(folder, StringComparison.OrdinalIgnoreCase)).OrderBy(f => f.Key, StringComparer.Ordinal))
            {
                string fileName = file.Key.Substring(folder.Length);
                if (fileName.Length == 0 || fileName.IndexOf('/') >= 0
                    || string.Equals(fileName, CDAPackage.RootDocumentFileName, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fileName, CDAPackage.SignatureFileName, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                package.AddDocumentAttachment(fileName, file.Value);
            }
            return package;
        }

        /// <summary>
        /// The eSignature: the manifest with the root document's digest, the signing time and the
        /// approver.
        /// </summary>
        private static XmlDocument CreateESignature(CDAPackage package)
        {
            XmlDocument document = new XmlDocument();
            XmlElement eSignature = document.CreateElement("eSignature", ESignatureNamespace);
            document.AppendChild(eSignature);

            XmlElement manifest = document.CreateElement("ds", "Manifest", SignedXml.XmlDsigNamespaceUrl);
            eSignature.AppendChild(manifest);
            XmlElement reference = document.CreateElement("ds", "Reference", SignedXml.XmlDsigNamespaceUrl);
            reference.SetAttribute("URI", CDAPackage.RootDocumentFileName);
            manifest.AppendChild(reference);
            XmlElement digestMethod = document.CreateElement("ds", "DigestMethod", SignedXml.XmlDsigNamespaceUrl);
            digestMethod.SetAttribute("Algorithm", Sha256DigestMethod);
            reference.AppendChild(digestMethod);
            XmlElement digestValue = document.CreateElement("ds", "DigestValue", SignedXml.XmlDsigNamespaceUrl);
            using (SHA256 sha256 = SHA256.Create())
            {
                digestValue.InnerText = Convert.ToBase64String(sha256.ComputeHash(package.CDADocumentRoot.FileContent));
            }
            reference.AppendChild(digestValue);

            AppendText(eSignature, "signingTime", DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture));

            XmlElement approver = AppendText(eSignature, "approver", null);
            AppendText(approver, "personId", package.Approver.PersonId.ToString());
            XmlElement personName = AppendText(approver, "personName", null);
            foreach (string title in NonEmpty(package.Approver.PersonTitles))
            {
                AppendText(personName, "nameTitle", title);
            }
            foreach (string given in NonEmpty(package.Approver.PersonGivenNames))
            {
                AppendText(personName, "givenName", given);
            }
            AppendText(personName, "familyName", package.Approver.PersonFamilyName);
            foreach (string suffix in NonEmpty(package.Approver.PersonNameSuffixes))
            {
                AppendText(personName, "nameSuffix", suffix);
            }
            return document;
        }

        /// <summary>
        /// Compares the digest in the signed manifest with the root document.
        /// </summary>
        private static void CheckRootDigest(XmlDocument eSignature, byte[] root)
        {
            XmlNamespaceManager namespaces = new XmlNamespaceManager(eSignature.NameTable);
            namespaces.AddNamespace("es", ESignatureNamespace);
            namespaces.AddNamespace("ds", SignedXml.XmlDsigNamespaceUrl);
            XmlElement reference = eSignature.SelectSingleNode(
                "/es:eSignature/ds:Manifest/ds:Reference[@URI='" + CDAPackage.RootDocumentFileName + "']", namespaces) as XmlElement;
            XmlElement digestMethod = reference == null ? null : reference.SelectSingleNode("ds:DigestMethod", namespaces) as XmlElement;
            XmlElement digestValue = reference == null ? null : reference.SelectSingleNode("ds:DigestValue", namespaces) as XmlElement;
            if (digestMethod == null || digestValue == null)
            {
                throw new XspException("The package signature does not hold the digest of the root document.");
            }

            HashAlgorithm algorithm;
            switch (digestMethod.GetAttribute("Algorithm"))
            {
                case Sha256DigestMethod:
                    algorithm = SHA256.Create();
                    break;
                case Sha1DigestMethod:
                    algorithm = SHA1.Create();
                    break;
                default:
                    throw new XspException(string.Format("The digest method '{0}' of the package signature is not supported.", digestMethod.GetAttribute("Algorithm")));
            }

            byte[] expected;
            try
            {
                expected = Convert.FromBase64String(digestValue.InnerText.Trim());
            }
            catch (FormatException ex)
            {
                throw new XspException("The digest in the package signature is not base64.", ex);
            }
            using (algorithm)
            {
                if (!algorithm.ComputeHash(root).SequenceEqual(expected))
                {
                    throw new XspException("The root document of the package does not match the digest in its signature: the package has been altered.");
                }
            }
        }

        private static Approver ReadApprover(XmlDocument eSignature)
        {
            XmlNamespaceManager namespaces = new XmlNamespaceManager(eSignature.NameTable);
            namespaces.AddNamespace("es", ESignatureNamespace);
            XmlNode approver = eSignature.SelectSingleNode("/es:eSignature/es:approver", namespaces);
            if (approver == null)
            {
                return null;
            }
            XmlNode personId = approver.SelectSingleNode("es:personId", namespaces);
            XmlNode familyName = approver.SelectSingleNode("es:personName/es:familyName", namespaces);
            Uri id;
            return new Approver
            {
                PersonId = personId != null && Uri.TryCreate(personId.InnerText.Trim(), UriKind.Absolute, out id) ? id : null,
                PersonTitles = Texts(approver, "es:personName/es:nameTitle", namespaces),
                PersonGivenNames = Texts(approver, "es:personName/es:givenName", namespaces),
                PersonFamilyName = familyName == null ? null : familyName.InnerText,
                PersonNameSuffixes = Texts(approver, "es:personName/es:nameSuffix", namespaces)
            };
        }

        private static Dictionary<string, byte[]> ReadZip(byte[] content, ValidationBuilder validation)
        {
            Dictionary<string, byte[]> files = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
            try
            {
                using (ZipArchive archive = new ZipArchive(new MemoryStream(content), ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        string name = entry.FullName.Replace('\\', '/');
                        if (name.EndsWith("/", StringComparison.Ordinal))
                        {
                            continue;
                        }
                        using (Stream stream = entry.Open())
                        using (MemoryStream buffer = new MemoryStream())
                        {
                            stream.CopyTo(buffer);
                            files[name] = buffer.ToArray();
                        }
                    }
                }
            }
            catch (InvalidDataException ex)
            {
                validation.AddValidationMessage("packageContent", "the content is not a zip: " + ex.Message);
            }
            return files;
        }

        private static void AddEntry(ZipArchive archive, string name, byte[] content)
        {
            ZipArchiveEntry entry = archive.CreateEntry(name, CompressionLevel.Optimal);
            using (Stream stream = entry.Open())
            {
                stream.Write(content, 0, content.Length);
            }
        }

        private static byte[] ToBytes(XmlDocument document)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                XmlWriterSettings settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false) };
                using (XmlWriter writer = XmlWriter.Create(stream, settings))
                {
                    document.Save(writer);
                }
                return stream.ToArray();
            }
        }

        private static XmlElement AppendText(XmlElement parent, string name, string text)
        {
            XmlElement element = parent.OwnerDocument.CreateElement(name, ESignatureNamespace);
            if (text != null)
            {
                element.InnerText = text;
            }
            parent.AppendChild(element);
            return element;
        }

        private static List<string> Texts(XmlNode parent, string xpath, XmlNamespaceManager namespaces)
        {
            return parent.SelectNodes(xpath, namespaces).Cast<XmlNode>().Select(n => n.InnerText).ToList();
        }

        private static IEnumerable<string> NonEmpty(IEnumerable<string> values)
        {
            return values == null ? Enumerable.Empty<string>() : values.Where(v => !string.IsNullOrWhiteSpace(v));
        }

        /// <summary>
        /// Hands the signing certificate to the caller's check.
        /// </summary>
        private class DelegateCertificateVerifier : ICertificateVerifier
        {
            private readonly VerifyCertificateDelegate verifyCertificate;

            internal DelegateCertificateVerifier(VerifyCertificateDelegate verifyCertificate)
            {
                this.verifyCertificate = verifyCertificate;
            }

            public void Verify(X509Certificate2 certificate)
            {
                if (verifyCertificate != null)
                {
                    verifyCertificate(certificate);
                }
            }
        }
    }
}
