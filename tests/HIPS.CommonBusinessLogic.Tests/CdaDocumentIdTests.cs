using System.IO;
using System.Xml;
using Xunit;

namespace HIPS.CommonBusinessLogic.Tests
{
    /// <summary>
    /// Every CDA document made gets its own id, and the documents of one type made for one
    /// episode share their set id, so that a new one supersedes the last on the PCEHR.
    /// </summary>
    public class CdaDocumentIdTests
    {
        [Fact]
        public void EachDocumentHasItsOwnId()
        {
            Assert.NotEqual(Id("id", CdaTestDocuments.DischargeSummary(CdaTestDocuments.Details(7))), Id("id", CdaTestDocuments.DischargeSummary(CdaTestDocuments.Details(7))));
        }

        [Fact]
        public void DocumentsOfOneEpisodeShareTheirSetId()
        {
            Assert.Equal(Id("setId", CdaTestDocuments.DischargeSummary(CdaTestDocuments.Details(7))), Id("setId", CdaTestDocuments.DischargeSummary(CdaTestDocuments.Details(7))));
        }

        [Fact]
        public void DocumentsOfAnotherEpisodeHaveAnotherSetId()
        {
            Assert.NotEqual(Id("setId", CdaTestDocuments.DischargeSummary(CdaTestDocuments.Details(7))), Id("setId", CdaTestDocuments.DischargeSummary(CdaTestDocuments.Details(8))));
        }

        private static string Id(string element, byte[] cda)
        {
            XmlDocument document = new XmlDocument();
            document.Load(new MemoryStream(cda));
            XmlNamespaceManager namespaces = new XmlNamespaceManager(document.NameTable);
            namespaces.AddNamespace("cda", "urn:hl7-org:v3");
            return document.SelectSingleNode("/cda:ClinicalDocument/cda:" + element + "/@root", namespaces).Value;
        }
    }
}
