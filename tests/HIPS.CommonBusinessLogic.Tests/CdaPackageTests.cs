/*
 * Packages and unpackages a discharge summary through DocumentHelper.CreatePackage and
 * CdaDocumentService.Unpackage, using the certificates of the CdaTestCertificates fixture. A
 * package signed by the trusted signer unpacks to its original bytes and attachments. A changed
 * root document or an untrusted signer makes Unpackage throw. An HL7 MDM message that carries a
 * signed package also unpacks. ReplaceRootDocument rewrites a package's root entry after signing.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using HIPS.CommonBusinessLogic.Pcehr;
using HIPS.CommonBusinessLogic.Service;
using HIPS.CommonBusinessLogic.Utility;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.Cda;
using HIPS.CommonSchemas.Exceptions;
using HIPS.PcehrSchemas;
using MDM.Generator;
using MDM.Model.HL7Model;
using Torvirix.Xsp;
using Xunit;

namespace HIPS.CommonBusinessLogic.Tests
{
    /// <summary>
    /// A CDA document is packaged and signed by the hospital's organisation, and a package is
    /// unpacked only when its signature holds and its signer is trusted.
    /// </summary>
    public class CdaPackageTests : IClassFixture<CdaTestCertificates>
    {
        private static readonly UserDetails User = new UserDetails { Name = "tester", Login = "tester" };

        /// <summary>
        /// One fixture serves the whole class, so the test CA is installed once for all these
        /// tests.
        /// </summary>
        private readonly CdaTestCertificates certificates;

        public CdaPackageTests(CdaTestCertificates certificates)
        {
            this.certificates = certificates;
        }

        [Fact]
        public void PackageSignedByTrustedOrganisationIsUnpackedWithItsAttachments()
        {
            byte[] cda = CdaTestDocuments.DischargeSummary();
            byte[] pdf = Encoding.ASCII.GetBytes("%PDF-1.4 report");
            // The PDF goes in as an attachment and must come back unchanged under the same file
            // name.
            byte[] package = DocumentHelper.CreatePackage(cda, new[] { new Attachment { FileName = "content.pdf", Contents = pdf } }, certificates.TrustedSigner);

            CdaDocument document = new CdaDocumentService(User).Unpackage(package, CdaPackageFormat.XdmZip);

            Assert.Equal(cda, document.Content);
            Assert.Equal(pdf, document.Attachments.Single(a => a.FileName == "content.pdf").Contents);
        }

        [Fact]
        public void TamperedPackageIsRefused()
        {
            byte[] cda = CdaTestDocuments.DischargeSummary();
            byte[] package = DocumentHelper.CreatePackage(cda, null, certificates.TrustedSigner);
            // One letter of the root document is changed after signing, so the signature no longer
            // matches the package's content.
            byte[] tampered = ReplaceRootDocument(package, Encoding.UTF8.GetBytes(Encoding.UTF8.GetString(cda).Replace("Citizen", "Cituzen")));

            Assert.Throws<XspException>(() => new CdaDocumentService(User).Unpackage(tampered, CdaPackageFormat.XdmZip));
        }

        [Fact]
        public void PackageSignedByUntrustedCertificateIsRefused()
        {
            byte[] package = DocumentHelper.CreatePackage(CdaTestDocuments.DischargeSummary(), null, certificates.UntrustedSigner);

            // The signature itself holds, but its self-signed certificate chains to no trusted
            // root.
            Assert.Throws<InvalidCertificateException>(() => new CdaDocumentService(User).Unpackage(package, CdaPackageFormat.XdmZip));
        }

        [Fact]
        public void PackageInHl7MdmMessageIsUnpacked()
        {
            byte[] cda = CdaTestDocuments.DischargeSummary();
            CdaMetadata metadata = new CdaMetadata
            {
                Document = new CdaDocument { Content = cda },
                Format = CdaPackageFormat.Hl7Mdm,
                SmdInvocationIdentifier = "urn:uuid:" + Guid.NewGuid(),
                Sender = new MessageAddressee { Organisation = new ProviderOrganisationIdentity { HpiO = CdaTestDocuments.Hpio, Name = "Local Health Service" } },
                Recipient = new MessageAddressee { Organisation = new ProviderOrganisationIdentity { HpiO = "8003622222222227", Name = "Partner Health Service" } }
            };
            metadata.Document.Load();
            // The model is built from the metadata, then its OBX package is replaced with one
            // signed by the trusted signer.
            HL7Model message = MdmModelUtility.ToMdmModel(metadata);
            message.OBX.ZipPackageAsBase64String = Convert.ToBase64String(DocumentHelper.CreatePackage(cda, null, certificates.TrustedSigner));

            // The generated message text is passed as UTF-8 bytes, in the HL7 MDM format.
            CdaDocument document = new CdaDocumentService(User).Unpackage(Encoding.UTF8.GetBytes(MDMGenerator.CreateHL7Message(message)), CdaPackageFormat.Hl7Mdm);

            Assert.Equal(cda, document.Content);
        }

        /// <summary>The package with another root document in place of its own.</summary>
        private static byte[] ReplaceRootDocument(byte[] package, byte[] rootDocument)
        {
            // The bytes are copied into an expandable stream, because ZipArchive in Update mode
            // needs a stream it can read, seek and write.
            using (MemoryStream zip = new MemoryStream())
            {
                zip.Write(package, 0, package.Length);
                // leaveOpen is true so the stream can still be read once disposing the archive has
                // written the changes.
                using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Update, true))
                {
                    // Found by entry name, and the full path is kept, so the replacement sits
                    // where the original did.
                    ZipArchiveEntry entry = archive.Entries.Single(e => e.Name == "CDA_ROOT.XML");
                    string name = entry.FullName;
                    entry.Delete();
                    using (Stream stream = archive.CreateEntry(name).Open())
                    {
                        stream.Write(rootDocument, 0, rootDocument.Length);
                    }
                }

                // Read only after the archive is disposed, so the rewritten zip is complete.
                return zip.ToArray();
            }
        }
    }
}
