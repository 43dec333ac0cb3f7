/*
 * Runs CdaDocumentUtility.ProcessLogo on a document that references a logo by file name. Metadata
 * loads the document and gives the hospital a logo, or none, and Png makes blank PNG images of a
 * chosen size. The tests check which logo ends up attached, the integrity check written into the
 * document, the size limit, a missing logo, and a document with no logo reference.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml;
using HIPS.CommonBusinessLogic.Utility;
using HIPS.CommonSchemas.Cda;
using HIPS.CommonSchemas.Exceptions;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrSchemas;
using Xunit;

namespace HIPS.CommonBusinessLogic.Tests
{
    /// <summary>
    /// The logo a CDA document references is packaged with it: the one supplied, else the
    /// hospital's, with its integrity check written into the document, and no larger than the
    /// PCEHR allows.
    /// </summary>
    public class CdaLogoTests
    {
        [Fact]
        public void HospitalLogoIsAttachedUnderTheReferencedName()
        {
            // A blank 200 by 50 image, well inside the size limit.
            byte[] logo = Png(200, 50);
            CdaMetadata metadata = Metadata("logo.png", logo);

            CdaDocumentUtility.ProcessLogo(metadata);

            Assert.Equal(logo, metadata.Document.Attachments.Single(a => a.FileName == "logo.png").Contents);
        }

        [Fact]
        public void SuppliedLogoIsUsedBeforeTheHospitalLogo()
        {
            byte[] supplied = Png(100, 20);
            CdaMetadata metadata = Metadata("logo.png", Png(200, 50));
            // An attachment already on the document under the referenced name is kept in place of
            // the hospital's logo.
            metadata.Document.Attachments.Add(new Attachment { FileName = "logo.png", Contents = supplied });

            CdaDocumentUtility.ProcessLogo(metadata);

            Assert.Equal(supplied, metadata.Document.Attachments.Single(a => a.FileName == "logo.png").Contents);
        }

        [Fact]
        public void LogoIntegrityCheckIsItsSha1()
        {
            byte[] logo = Png(200, 50);
            CdaMetadata metadata = Metadata("logo.png", logo);

            CdaDocumentUtility.ProcessLogo(metadata);

            XmlDocument document = new XmlDocument();
            document.Load(new MemoryStream(metadata.Document.Content));
            // The first HL7 v3 value element is the one that references the logo.
            XmlElement value = (XmlElement)document.GetElementsByTagName("value", "urn:hl7-org:v3")[0];
            // The check is the Base64 of the SHA-1 hash of the exact logo bytes.
            Assert.Equal(Convert.ToBase64String(SHA1.Create().ComputeHash(logo)), value.GetAttribute("integrityCheck"));
            Assert.Equal("SHA-1", value.GetAttribute("integrityCheckAlgorithm"));
        }

        [Fact]
        public void LogoLargerThan400By100IsRefused()
        {
            // Each image goes one pixel past a single limit, first the width of 400, then the
            // height of 100.
            Assert.Throws<CdaPackagingException>(() => CdaDocumentUtility.ProcessLogo(Metadata("logo.png", Png(401, 100))));
            Assert.Throws<CdaPackagingException>(() => CdaDocumentUtility.ProcessLogo(Metadata("logo.png", Png(400, 101))));
        }

        [Fact]
        public void ReferencedLogoThatNobodySuppliesIsRefused()
        {
            // The document references a logo, but the hospital has none and no attachment supplies
            // one.
            Assert.Throws<CdaPackagingException>(() => CdaDocumentUtility.ProcessLogo(Metadata("logo.png", null)));
        }

        [Fact]
        public void DocumentWithoutLogoNeedsNone()
        {
            CdaMetadata metadata = new CdaMetadata { Document = new CdaDocument { Content = CdaTestDocuments.DischargeSummary() }, Hospital = new Hospital() };
            // Load runs before ProcessLogo, as it does in Metadata.
            metadata.Document.Load();

            CdaDocumentUtility.ProcessLogo(metadata);

            Assert.Empty(metadata.Document.Attachments);
        }

        /// <summary>
        /// Builds metadata for a document that references logoFileName, with a hospital whose logo
        /// is hospitalLogo, which may be null.
        /// </summary>
        private static CdaMetadata Metadata(string logoFileName, byte[] hospitalLogo)
        {
            CdaMetadata metadata = new CdaMetadata
            {
                Document = new CdaDocument { Content = CdaTestDocuments.DocumentWithLogo(logoFileName) },
                Hospital = new Hospital { Name = "Local General Hospital", Logo = hospitalLogo }
            };
            metadata.Document.Load();
            return metadata;
        }

        private static byte[] Png(int width, int height)
        {
            // Both the bitmap and the stream are disposed once the PNG bytes are copied out.
            using (Bitmap image = new Bitmap(width, height))
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }
}
