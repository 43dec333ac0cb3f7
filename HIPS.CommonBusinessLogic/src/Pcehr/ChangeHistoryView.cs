using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrSchemas;
using HIPS.PcehrSchemas.Views;
using Torvirix.VendorLibrary.PCEHR;
using Torvirix.VendorLibrary.PCEHR.GetChangeHistoryView;

namespace HIPS.CommonBusinessLogic.Pcehr
{
    /// <summary>
    /// Lists the versions of a document on a patient's PCEHR with the getChangeHistoryView
    /// service.
    /// </summary>
    public class ChangeHistoryView : IProvideChangeHistoryView
    {
        /// <summary>
        /// The name of the getChangeHistoryView service under the PCEHR address.
        /// </summary>
        private const string ServiceName = "getChangeHistoryView";

        /// <summary>
        /// Lists every version of the document's set, newest first.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="user">The user the versions are listed for.</param>
        /// <param name="documentUniqueId">The unique id of a version of the document.</param>
        /// <returns>The versions, with the outcome.</returns>
        public ChangeHistoryViewResponse<PatientIdentifierBase> GetChangeHistoryView(PatientIdentifierBase patientIdentifier, UserDetails user, string documentUniqueId)
        {
            ChangeHistoryViewResponse<PatientIdentifierBase> response = new ChangeHistoryViewResponse<PatientIdentifierBase>();
            response.PatientIdentifier = patientIdentifier;
            Hospital hospital;
            HospitalPatient hospitalPatient;
            PatientMaster patientMaster;
            response.HipsResponse = Helpers.GetPatientWithValidatedIhi(patientIdentifier, user, out hospital, out hospitalPatient, out patientMaster);
            if (response.HipsResponse.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            CommonPcehrHeader header = Helpers.GetHeader(patientIdentifier, patientMaster.Ihi, user, hospital);
            X509Certificate2 certificate = Helpers.GetConnectionCertificate(hospital);
            ServicePointManager.ServerCertificateValidationCallback = DocumentHelper.ValidateServiceCertificate;
            GetChangeHistoryViewClient client = new GetChangeHistoryViewClient(DocumentHelper.GetServiceUri(ServiceName), certificate, certificate);
            getChangeHistoryViewResponse answer = null;
            try
            {
                response.HipsResponse = DocumentHelper.InvokePcehr(() =>
                {
                    answer = client.GetChangeHistoryView(header, new getChangeHistoryView { documentID = documentUniqueId });
                    return DocumentHelper.ToHipsResponse(answer.responseStatus);
                });
            }
            finally
            {
                client.Close();
            }

            if (response.HipsResponse.Status == HipsResponseIndicator.Success)
            {
                response.DocumentList = (answer.ExtrinsicObject ?? new Torvirix.VendorLibrary.PCEHR.ListDocuments.ExtrinsicObjectType[0]).Select(DocumentHelper.ToDocumentMetaDataItem).ToList();
                if (response.DocumentList.Count == 0)
                {
                    response.HipsResponse.HipsErrorMessage = ResponseStrings.ChangeHistoryListEmpty;
                }
            }

            Helpers.InsertAudit(patientMaster, user, hospital, AuditOperationNames.GetChangeHistoryView, response.HipsResponse, client.SoapMessages);
            return response;
        }
    }
}
