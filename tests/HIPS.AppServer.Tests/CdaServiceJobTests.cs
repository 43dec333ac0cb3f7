/*
 * Checks the CDA service's packaging round trip against the running back end through a CdaProxy.
 * The first test packages one discharge summary as XdmZip and as Hl7Mdm, unpackages each and
 * compares the bytes, then rewrites the zip with Tamper and expects unpackaging to fault; it also
 * reads type, author and patient back with GetCdaContent. The second test expects faults for an
 * unknown hospital code, bytes that are not a CDA document, and a request with no user. Package
 * builds every request with the same two organisations.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.ServiceModel;
using System.Text;
using HIPS.Client.Proxy;
using HIPS.ServiceContracts.Cda.Message;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.Fault;
using HIPS.SMD.Tests;
using Xunit;

namespace HIPS.AppServer.Tests
{
    /// <summary>
    /// The CDA service's packages: a discharge summary signed by the hospital's organisation into a package (a zip,
    /// or the zip in an HL7 MDM message) and unpackaged again only while its content is what was signed, and the
    /// author, type and patient read from a document.
    /// </summary>
    [Collection("Backend")]
    public class CdaServiceJobTests
    {
        [Fact]
        public void PackagesUnpackagesAndReadsADischargeSummaryAndRefusesATamperedPackage()
        {
            CdaDocumentDetails summary = PcehrJobs.DischargeSummary(PcehrJobs.AdmitOlivia());
            var document = new CdaDocument { Content = summary.CdaDocumentXmlBytes, Attachments = summary.Attachments };

            // Only the format is checked here; the package's content is kept for the unpackage and
            // tamper steps below.
            CdaPackage package = Cda(p => p.PackageCdaDocument(Package(document, CdaPackageFormat.XdmZip))).Data;
            Assert.Equal(CdaPackageFormat.XdmZip, package.Format);
            CdaDocument unpackaged = Cda(p => p.UnpackageCdaDocument(new UnpackageCdaRequest { User = PcehrJobs.V2User, Package = package })).Data;
            Assert.Equal(summary.CdaDocumentXmlBytes, unpackaged.Content);
            Assert.Equal(PcehrJobs.Pdf, unpackaged.Attachments.Single(a => a.FileName == "content.pdf").Content);

            // The patient's name changed in the package after it was signed.
            var tampered = new CdaPackage { Format = CdaPackageFormat.XdmZip, Content = Tamper(package.Content) };
            // The request matches the successful unpackage above except for the rewritten entry,
            // so the fault follows from that change.
            Assert.Throws<FaultException<ServiceOperationFault>>(() => Cda(p => p.UnpackageCdaDocument(new UnpackageCdaRequest { User = PcehrJobs.V2User, Package = tampered })));

            CdaPackage message = Cda(p => p.PackageCdaDocument(Package(document, CdaPackageFormat.Hl7Mdm))).Data;
            // An HL7 v2 message begins with its MSH segment, so the text must start with MSH and
            // the field separator.
            Assert.StartsWith("MSH|", Encoding.UTF8.GetString(message.Content));
            Assert.Equal(summary.CdaDocumentXmlBytes, Cda(p => p.UnpackageCdaDocument(new UnpackageCdaRequest { User = PcehrJobs.V2User, Package = message })).Data.Content);

            // Only the document bytes are sent, without attachments; type, author and patient are
            // read from the XML itself.
            CdaDocumentContent content = Cda(p => p.GetCdaContent(new GetCdaContentRequest { User = PcehrJobs.V2User, Document = new CdaDocument { Content = summary.CdaDocumentXmlBytes } })).Data;
            Assert.Equal("18842-5", content.DocumentType.Code);
            Assert.Equal(PcehrJobs.AuthorHpii, content.Author.Hpii);
            Assert.Equal("Park", content.Patient.FamilyName);
            Assert.Equal(PcehrJobs.OliviaIhi, content.Patient.Ihi);
        }

        [Fact]
        public void RefusesAPackageForAnUnknownHospitalAndContentThatIsNotADocument()
        {
            CdaDocumentDetails summary = PcehrJobs.DischargeSummary(PcehrJobs.AdmitOlivia());
            var request = Package(new CdaDocument { Content = summary.CdaDocumentXmlBytes, Attachments = summary.Attachments }, CdaPackageFormat.XdmZip);
            request.HospitalCode = "XYZ";
            // The request is otherwise the one that packages successfully in the first test, so
            // only the hospital code XYZ differs.
            Assert.Throws<FaultException<ServiceOperationFault>>(() => Cda(p => p.PackageCdaDocument(request)));

            Assert.Throws<FaultException<ServiceOperationFault>>(() => Cda(p => p.GetCdaContent(new GetCdaContentRequest { User = PcehrJobs.V2User, Document = new CdaDocument { Content = Encoding.UTF8.GetBytes("not a document") } })));
            // Without User the request fails validation, giving an InvalidRequestFault rather than
            // the ServiceOperationFault of the two calls above.
            Assert.Throws<FaultException<InvalidRequestFault>>(() => Cda(p => p.GetCdaContent(new GetCdaContentRequest { Document = new CdaDocument { Content = summary.CdaDocumentXmlBytes } })));
        }

        /// <summary>
        /// Sender and recipient use the same two HPIOs as the messaging tests; the invocation
        /// identifier comes from PcehrJobs.Unique with the prefix I, called anew for each request.
        /// </summary>
        private static PackageCdaRequest Package(CdaDocument document, CdaPackageFormat format)
        {
            var local = new MessageAddressee { Organisation = new ProviderOrganisationIdentity { HpiO = "8003621111111111", Name = "Local Health Service" } };
            var partner = new MessageAddressee { Organisation = new ProviderOrganisationIdentity { HpiO = "8003622222222227", Name = "Partner Health Service" } };
            return new PackageCdaRequest
            {
                User = PcehrJobs.V2User, Document = document, Format = format, HospitalCode = PcehrJobs.Hospital, HospitalCodeSystem = PcehrJobs.CodeSystem,
                SmdInvocationIdentifier = PcehrJobs.Unique("I"), Sender = local, Recipient = partner
            };
        }

        /// <summary>The package with the family name Park in its CDA document changed to Parks.</summary>
        private static byte[] Tamper(byte[] package)
        {
            // The bytes are copied into an expandable MemoryStream because Update mode needs a
            // stream it can read, seek and write, and a stream built over the array alone could
            // not grow.
            using (var stream = new MemoryStream())
            {
                stream.Write(package, 0, package.Length);
                // leaveOpen is true, so disposing the archive, which writes the changed entries
                // out, leaves the stream open for ToArray below.
                using (var zip = new ZipArchive(stream, ZipArchiveMode.Update, true))
                {
                    ZipArchiveEntry root = zip.Entries.Single(e => e.Name == "CDA_ROOT.XML");
                    string name = root.FullName, text;
                    using (var reader = new StreamReader(root.Open()))
                    {
                        text = reader.ReadToEnd();
                    }

                    // Deleting the entry and creating one under the saved full name replaces its
                    // whole content and keeps its folder path.
                    root.Delete();
                    using (var writer = new StreamWriter(zip.CreateEntry(name).Open()))
                    {
                        // Every Park family element becomes Parks; if the text holds none, the
                        // entry is written back with the same text.
                        writer.Write(text.Replace("<family>Park</family>", "<family>Parks</family>"));
                    }
                }

                // ToArray runs after the archive is disposed, so the returned bytes include the
                // rewritten entry.
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Each call opens a fresh proxy on the Cda endpoint through Backend.Call.
        /// </summary>
        private static T Cda<T>(Func<CdaProxy, T> call)
        {
            return Backend.Call(new CdaProxy("Cda"), call);
        }
    }
}
