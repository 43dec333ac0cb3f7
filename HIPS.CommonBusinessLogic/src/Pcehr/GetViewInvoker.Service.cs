using System.Net;
using System.Security.Cryptography.X509Certificates;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrSchemas;
using HIPS.PcehrSchemas.Views.eHealth;
using Torvirix.VendorLibrary.PCEHR;
using Torvirix.VendorLibrary.PCEHR.DiagnosticImagingReportView;
using Torvirix.VendorLibrary.PCEHR.GetView;
using Torvirix.VendorLibrary.PCEHR.HealthRecordOverview;
using Torvirix.VendorLibrary.PCEHR.PathologyReportView;

namespace HIPS.CommonBusinessLogic.Pcehr
{
    /// <summary>
    /// Gets a view of a patient's PCEHR with the getView service.
    /// </summary>
    public partial class GetViewInvoker
    {
        /// <summary>
        /// The name of the getView service under the PCEHR address.
        /// </summary>
        private const string ServiceName = "getView";

        /// <summary>
        /// Asks the PCEHR for the view of the patient's record that the request names, and
        /// audits the call.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="user">The user the view is asked for.</param>
        /// <param name="request">The view and its parameters.</param>
        /// <param name="getViewResponse">The PCEHR's answer; null when the PCEHR was not called or failed.</param>
        /// <param name="patientMaster">The patient.</param>
        /// <returns>The outcome, with the view's data on success.</returns>
        private ViewResponseBase GetGenericView(PatientIdentifierBase patientIdentifier, UserDetails user, ViewRequestBase request, out getViewResponse getViewResponse, out PatientMaster patientMaster)
        {
            getViewResponse = null;
            ViewResponseBase response = new ViewResponseBase();
            Hospital hospital;
            HospitalPatient hospitalPatient;
            response.HipsResponse = Helpers.GetPatientWithValidatedIhi(patientIdentifier, user, out hospital, out hospitalPatient, out patientMaster);
            if (response.HipsResponse.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            getView viewRequest = new getView { view = ToView(request) };
            CommonPcehrHeader header = Helpers.GetHeader(patientIdentifier, patientMaster.Ihi, user, hospital);
            X509Certificate2 certificate = Helpers.GetConnectionCertificate(hospital);
            ServicePointManager.ServerCertificateValidationCallback = ValidateServiceCertificate;
            GetViewClient client = new GetViewClient(DocumentHelper.GetServiceUri(ServiceName), certificate, certificate);
            getViewResponse answer = null;
            try
            {
                response.HipsResponse = DocumentHelper.InvokePcehr(() =>
                {
                    answer = client.GetView(header, viewRequest);
                    return DocumentHelper.ToHipsResponse(answer.responseStatus);
                });
            }
            finally
            {
                client.Close();
            }

            if (response.HipsResponse.Status == HipsResponseIndicator.Success)
            {
                getViewResponse = answer;
                response.Document = answer.view.data;
            }

            Helpers.InsertAudit(patientMaster, user, hospital, AuditOperationNames.GetView, response.HipsResponse, client.SoapMessages);
            return response;
        }

        /// <summary>
        /// The view of the PCEHR that a request names, with its parameters; null for a request
        /// of no view the PCEHR provides.
        /// </summary>
        private static object ToView(ViewRequestBase request)
        {
            PathologyReportViewRequest pathology = request as PathologyReportViewRequest;
            if (pathology != null)
            {
                return new pathologyReportView { fromDate = pathology.FromDate, toDate = pathology.ToDate };
            }

            DiagnosticImagingReportViewRequest imaging = request as DiagnosticImagingReportViewRequest;
            if (imaging != null)
            {
                return new diagnosticImagingReportView { fromDate = imaging.FromDate, toDate = imaging.ToDate };
            }

            HealthRecordOverviewViewRequest overview = request as HealthRecordOverviewViewRequest;
            if (overview != null)
            {
                return new healthRecordOverview { clinicalSynopsisLength = overview.ClinicalSynopsisLength };
            }

            return null;
        }
    }
}
