using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using HIPS.CommonBusinessLogic.Mapping;
using HIPS.CommonSchemas.Cda;
using HIPS.CommonSchemas.Cda.ParticipatingIndividual;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using Torvirix.VendorLibrary.CDA.Common;
using Torvirix.VendorLibrary.CDA.Generator;

namespace HIPS.CommonBusinessLogic.Tests
{
    /// <summary>
    /// The CDA documents of the tests: level 1A discharge summaries made from document details
    /// the way DischargeSummaryService makes them (the details mapped to the generator's model),
    /// and a document that references a logo.
    /// </summary>
    internal static class CdaTestDocuments
    {
        internal const string Ihi = "8003608166690503";

        internal const string Hpii = "8003611566712356";

        internal const string Hpio = "8003621111111111";

        internal static readonly DateTime RegisteredDateOfBirth = new DateTime(1971, 5, 14);

        /// <summary>The details of a discharge summary of an episode of a patient at the test hospital.</summary>
        internal static CdaDocumentDetails Details(int episodeId)
        {
            ParticipatingProvider author = new ParticipatingProvider
            {
                Title = "Dr",
                GivenNames = "Anne",
                FamilyName = "Author",
                Hpii = Hpii,
                EmployerHpio = Hpio,
                EmployerName = "Local Health Service"
            };
            return new CdaDocumentDetails
            {
                Metadata = new CdaHeaderMetadata
                {
                    AdmissionDateTime = new DateTime(2024, 3, 1, 9, 30, 0),
                    DischargeDateTime = new DateTime(2024, 3, 4, 11, 0, 0),
                    DocumentCreationDateTime = new DateTime(2024, 3, 4, 12, 0, 0),
                    DocumentAuthor = author,
                    LegalAuthenticator = author,
                    ResponsibleHealthProfessional = author
                },
                Hospital = new Hospital { Name = "Local General Hospital", HpiO = Hpio, HpioName = "Local Health Service" },
                Episode = new Episode { EpisodeId = episodeId },
                PatientMaster = new PatientMaster
                {
                    Ihi = Ihi,
                    DateOfBirth = RegisteredDateOfBirth.AddDays(1),
                    RegisteredDateOfBirth = RegisteredDateOfBirth,
                    CurrentSexId = (int)SexEnumerator.Female
                },
                PatientNames = new List<IndividualName>
                {
                    new IndividualName { FamilyName = "Citizen", GivenNames = "Jane Mary", Usage = IndividualNameUsage.Legal },
                    new IndividualName { FamilyName = "Citizen", GivenNames = "Janey", Usage = IndividualNameUsage.UsualOrKnownBy }
                },
                Attachments = new List<CdaAttachment>
                {
                    new CdaAttachment { AttachmentType = AttachmentType.EncapsulatedPdf, FileName = "content.pdf", Content = Encoding.ASCII.GetBytes("%PDF-1.4 discharge summary") }
                }
            };
        }

        /// <summary>The discharge summary the generator writes for the details.</summary>
        internal static byte[] DischargeSummary(CdaDocumentDetails details)
        {
            return ToBytes(CDAGenerator.GenerateDischargeSummaryLevel1A(details.Map<DischargeSummaryLevel1A>()));
        }

        /// <summary>The discharge summary of an episode, as the bytes of its XML.</summary>
        internal static byte[] DischargeSummary()
        {
            return DischargeSummary(Details(1));
        }

        /// <summary>
        /// A document with an observation media entry of the logo code that references the logo
        /// file by name.
        /// </summary>
        internal static byte[] DocumentWithLogo(string logoFileName)
        {
            return Encoding.UTF8.GetBytes(
                "<ClinicalDocument xmlns=\"urn:hl7-org:v3\"><id root=\"" + Guid.NewGuid() + "\"/><component><structuredBody><component><section>"
                + "<entry><observationMedia ID=\"LOGO\"><code code=\"533261000168106\"/><value mediaType=\"image/png\"><reference value=\"" + logoFileName + "\"/></value></observationMedia></entry>"
                + "</section></component></structuredBody></component></ClinicalDocument>");
        }

        internal static byte[] ToBytes(XmlDocument document)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    document.Save(writer);
                }

                return stream.ToArray();
            }
        }
    }
}
