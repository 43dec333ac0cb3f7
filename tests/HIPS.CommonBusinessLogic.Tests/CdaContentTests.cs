/*
 * Reads a generated discharge summary through CdaDocumentService.GetContent once per test
 * instance, and checks the patient, author and document type against the values the test documents
 * hold.
 */
using HIPS.CommonBusinessLogic.Service;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.Cda;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using Xunit;

namespace HIPS.CommonBusinessLogic.Tests
{
    /// <summary>
    /// The content of a CDA document the generator wrote is read back: the patient, the author
    /// and the document type.
    /// </summary>
    public class CdaContentTests
    {
        private static readonly UserDetails User = new UserDetails { Name = "tester", Login = "tester" };

        /// <summary>
        /// xUnit makes a new instance for each fact, so each test parses its own copy of the same
        /// generated document.
        /// </summary>
        private readonly CdaDocumentContent content = new CdaDocumentService(User).GetContent(new CdaDocument { Content = CdaTestDocuments.DischargeSummary() });

        [Fact]
        public void PatientIsReadByIhiLegalNameAndSex()
        {
            Assert.Equal(CdaTestDocuments.Ihi, content.Patient.Ihi);
            Assert.Equal("Citizen", content.Patient.FamilyName);
            Assert.Equal("Jane Mary", content.Patient.GivenNames);
            Assert.Equal(SexEnumerator.Female, content.Patient.Sex);
        }

        [Fact]
        public void PatientIsBornOnTheRegisteredDateOfBirth()
        {
            // The date is compared with the registered date of birth the test documents hold.
            Assert.Equal(CdaTestDocuments.RegisteredDateOfBirth, content.Patient.DateOfBirth);
        }

        [Fact]
        public void AuthorIsReadByHpiiAndEmployer()
        {
            Assert.Equal(CdaTestDocuments.Hpii, content.Author.Hpii);
            Assert.Equal("Author", content.Author.FamilyName);
            Assert.Equal(CdaTestDocuments.Hpio, content.Author.EmployerHpio);
            Assert.Equal("Local Health Service", content.Author.EmployerName);
        }

        [Fact]
        public void DocumentTypeIsReadByCode()
        {
            Assert.Equal("18842-5", content.DocumentType.Code);
        }
    }
}
