using System;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrSchemas;
using HIPS.PcehrSchemas.Views;
using Torvirix.VendorLibrary.PCEHR;
using Torvirix.VendorLibrary.PCEHR.ListDocuments;

namespace HIPS.CommonBusinessLogic.Pcehr
{
    /// <summary>
    /// Lists the documents on a patient's PCEHR with the registry stored query.
    /// </summary>
    public partial class DocumentList : IProvideDocumentList
    {
        /// <summary>
        /// The name of the document registry's query service under the PCEHR address.
        /// </summary>
        private const string ServiceName = "getDocumentList";

        /// <summary>
        /// Runs the query for the patient's documents on the PCEHR and reads the documents' entries.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="user">The user the query is made for.</param>
        /// <param name="docQuery">What the documents must match.</param>
        /// <returns>The documents found, with the outcome of the query.</returns>
        private DocumentListResponse<PatientIdentifierBase> _GetDocumentList(PatientIdentifierBase patientIdentifier, UserDetails user, DocumentQuery docQuery)
        {
            DocumentListResponse<PatientIdentifierBase> response = new DocumentListResponse<PatientIdentifierBase>();
            response.PatientIdentifier = patientIdentifier;
            Hospital hospital;
            HospitalPatient hospitalPatient;
            PatientMaster patientMaster;
            response.HipsResponse = Helpers.GetPatientWithValidatedIhi(patientIdentifier, user, out hospital, out hospitalPatient, out patientMaster);
            if (response.HipsResponse.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            AdhocQueryRequest request;
            try
            {
                request = BuildAdhocQuery(patientMaster.Ihi, docQuery).BuildRequest();
            }
            catch (Exception ex)
            {
                // An unknown format code in the query stops it before the PCEHR is called.
                response.HipsResponse = new HipsResponse(HipsResponseIndicator.ValidationFailed, ex.Message);
                return response;
            }

            CommonPcehrHeader header = Helpers.GetHeader(patientIdentifier, patientMaster.Ihi, user, hospital);
            X509Certificate2 certificate = Helpers.GetConnectionCertificate(hospital);
            ServicePointManager.ServerCertificateValidationCallback = ValidateServiceCertificate;
            GetDocumentListClient client = new GetDocumentListClient(DocumentHelper.GetServiceUri(ServiceName), certificate, certificate);
            AdhocQueryResponse answer = null;
            try
            {
                response.HipsResponse = DocumentHelper.InvokePcehr(() =>
                {
                    answer = client.GetDocumentList(header, request);
                    return DocumentHelper.ToHipsResponse(answer.status, answer.RegistryErrorList);
                });
            }
            finally
            {
                client.Close();
            }

            if (response.HipsResponse.Status == HipsResponseIndicator.Success && answer.RegistryObjectList != null && answer.RegistryObjectList.ExtrinsicObject != null)
            {
                response.DocumentList = answer.RegistryObjectList.ExtrinsicObject.Select(DocumentHelper.ToDocumentMetaDataItem).ToList();
            }

            Helpers.InsertAudit(patientMaster, user, hospital, AuditOperationNames.GetDocumentList, response.HipsResponse, client.SoapMessages);
            return response;
        }
    }
}
