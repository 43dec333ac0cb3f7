/*
 * Covers the version 1 PCEHR service's document list, retrieve and change history for one patient.
 * After gaining access, the first test uploads two summaries in turn, finds each by its document
 * id, and expects the earlier one deprecated and the later one approved; each list form is then
 * checked for which of the two it returns. List asserts success and unwraps the list, Find narrows
 * it to one document id, and Call opens a fresh proxy for each request. The second test covers a
 * patient with no record and a query with an unknown format code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HIPS.Client.Proxy;
using HIPS.CommonSchemas;
using HIPS.PcehrSchemas;
using HIPS.SMD.Tests;
using Torvirix.VendorLibrary.PCEHR;
using Xunit;

namespace HIPS.AppServer.Tests
{
    /// <summary>
    /// The documents on a patient's PCEHR through the PCEHR service (version 1) against the PCEHR stand-in: a
    /// discharge summary uploaded and superseded, found by each form of the document list (all, active only, by
    /// times, by status, by query), retrieved with its attachment, and its set's change history.
    /// </summary>
    [Collection("Backend")]
    public class DocumentListJobTests
    {
        [Fact]
        public void ListsRetrievesAndShowsTheHistoryOfASupersededDischargeSummary()
        {
            string mrn = PcehrJobs.AdmitOlivia();
            var patient = PcehrJobs.Mrn(mrn);
            Assert.Equal(HipsResponseIndicator.Success, Call(p => p.GainAccessWithOutCode(patient, PcehrJobs.User)).HipsResponse.Status);
            // The statuses asserted below show the second upload superseding the first.
            var first = PcehrJobs.Uploaded(mrn);
            var second = PcehrJobs.Uploaded(mrn);

            // The query names a document by its CDA document id; the PCEHR knows it by the id's OID form.
            DocumentMetaDataItem old = Find(patient, first).Single();
            DocumentMetaDataItem current = Find(patient, second).Single();
            Assert.Equal(DocumentStatus.Deprecated, old.Status);
            Assert.Equal(DocumentStatus.Approved, current.Status);
            Assert.Equal("18842-5", current.DocumentClassCode);

            // The unfiltered list still includes the deprecated document, while the active list
            // drops it.
            Assert.Contains(List(p => p.GetDocumentList(patient, PcehrJobs.User)), d => d.DocumentUniqueId == old.DocumentUniqueId);
            var active = List(p => p.GetDocumentListActive(patient, PcehrJobs.User));
            Assert.Contains(active, d => d.DocumentUniqueId == current.DocumentUniqueId);
            Assert.DoesNotContain(active, d => d.DocumentUniqueId == old.DocumentUniqueId);

            // By service time (the admission), by status with service time, active only with service time.
            DateTime from = PcehrJobs.Admitted.AddHours(-1), to = PcehrJobs.Admitted.AddDays(3);
            Assert.Contains(List(p => p.GetDocumentList(patient, PcehrJobs.User, null, null, from, to)), d => d.DocumentUniqueId == old.DocumentUniqueId);
            // A window starting where the first one ends must miss the old document, so its
            // service time lies inside the first window.
            Assert.DoesNotContain(List(p => p.GetDocumentList(patient, PcehrJobs.User, null, null, to, to.AddDays(1))), d => d.DocumentUniqueId == old.DocumentUniqueId);
            var deprecated = List(p => p.GetDocumentList(patient, PcehrJobs.User, new List<DocumentStatus> { DocumentStatus.Deprecated }, null, null, from, to));
            Assert.Contains(deprecated, d => d.DocumentUniqueId == old.DocumentUniqueId);
            Assert.DoesNotContain(deprecated, d => d.DocumentUniqueId == current.DocumentUniqueId);
            // Single checks both that the current document is in the active list for the window
            // and that it appears exactly once.
            Assert.Equal(current.DocumentUniqueId, List(p => p.GetDocumentListActive(patient, PcehrJobs.User, null, null, from, to)).Single(d => d.DocumentUniqueId == current.DocumentUniqueId).DocumentUniqueId);

            // Retrieval needs both the document id and the repository id taken from the list
            // entry.
            DocumentResponse retrieved = Call(p => p.RetrieveDocument(patient, PcehrJobs.User, new DocumentRequest { DocumentUniqueId = current.DocumentUniqueId, RepositoryUniqueId = current.RepositoryUniqueId }));
            Assert.Equal(HipsResponseIndicator.Success, retrieved.HipsResponse.Status);
            // The retrieved bytes must equal the second upload's XML exactly.
            Assert.Equal(second.CdaDocumentXmlBytes, retrieved.Document);
            Assert.Equal(PcehrJobs.Pdf, retrieved.Attachments.Single(a => a.FileName == "content.pdf").Contents);

            // History is requested by the current document's id and must list both versions with
            // their statuses.
            var history = Call(p => p.GetChangeHistoryView(patient, PcehrJobs.User, current.DocumentUniqueId));
            Assert.Equal(HipsResponseIndicator.Success, history.HipsResponse.Status);
            Assert.Contains(history.DocumentList, d => d.DocumentUniqueId == old.DocumentUniqueId && d.Status == DocumentStatus.Deprecated);
            Assert.Contains(history.DocumentList, d => d.DocumentUniqueId == current.DocumentUniqueId && d.Status == DocumentStatus.Approved);

            // A document the PCEHR does not hold is not retrieved.
            DocumentResponse missing = Call(p => p.RetrieveDocument(patient, PcehrJobs.User, new DocumentRequest { DocumentUniqueId = current.DocumentUniqueId + "9", RepositoryUniqueId = current.RepositoryUniqueId }));
            // Appending 9 gives an id with no document behind it; the call returns a failure
            // status and a null document instead of throwing.
            Assert.NotEqual(HipsResponseIndicator.Success, missing.HipsResponse.Status);
            Assert.Null(missing.Document);
        }

        [Fact]
        public void RefusesTheListOfAPatientWithoutAPcehrAndAQueryWithAnUnknownFormat()
        {
            var wei = PcehrJobs.Mrn(PcehrJobs.AdmitWei());
            // This patient has no PCEHR record; the failure arrives in HipsResponse carrying the
            // ebXML failure status and the error code PCEHR_ERROR_0004.
            HipsResponse noRecord = Call(p => p.GetDocumentList(wei, PcehrJobs.User)).HipsResponse;
            Assert.NotEqual(HipsResponseIndicator.Success, noRecord.Status);
            Assert.Equal("urn:oasis:names:tc:ebxml-regrep:ResponseStatusType:Failure", noRecord.ResponseCode);
            Assert.Equal("PCEHR_ERROR_0004", noRecord.ResponseCodeDetails);

            var olivia = PcehrJobs.Mrn(PcehrJobs.AdmitOlivia());
            HipsResponse unknownFormat = Call(p => p.GetDocumentList(olivia, PcehrJobs.User, new DocumentQuery { FormatCodes = new List<string> { "1.2.3.4" } })).HipsResponse;
            Assert.NotEqual(HipsResponseIndicator.Success, unknownFormat.Status);
            Assert.Contains("FormatCode", unknownFormat.HipsErrorMessage);
        }

        /// <summary>
        /// Queries by the document id read from the uploaded XML; callers then use Single, so
        /// exactly one match is required.
        /// </summary>
        private static IEnumerable<DocumentMetaDataItem> Find(HIPS.CommonSchemas.PatientIdentifier.Mrn patient, HIPS.ServiceContracts.Common.DTO.CdaDocumentDetails document)
        {
            return List(p => p.GetDocumentList(patient, PcehrJobs.User, new DocumentQuery { DocumentUniqueId = PcehrJobs.DocumentId(document.CdaDocumentXmlBytes) }));
        }

        /// <summary>
        /// Asserts success before returning, so a failed call stops the test here instead of
        /// handing on a null list.
        /// </summary>
        private static List<DocumentMetaDataItem> List(Func<PCEHRProxy, DocumentListResponse<HIPS.CommonSchemas.PatientIdentifier.PatientIdentifierBase>> call)
        {
            var response = Call(call);
            Assert.Equal(HipsResponseIndicator.Success, response.HipsResponse.Status);
            return response.DocumentList;
        }

        /// <summary>
        /// Each request gets a new proxy on the PCEHR endpoint through Backend.Call.
        /// </summary>
        private static T Call<T>(Func<PCEHRProxy, T> call)
        {
            return Backend.Call(new PCEHRProxy("PCEHR"), call);
        }
    }
}
