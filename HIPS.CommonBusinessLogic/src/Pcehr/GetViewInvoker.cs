using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using HIPS.CommAccess.PcehrDataAccess;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.Configuration;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrSchemas;
using Torvirix.VendorLibrary.CDAPackage;
using Torvirix.VendorLibrary.Common;
using Torvirix.VendorLibrary.PCEHR.GetView;

namespace HIPS.CommonBusinessLogic.Pcehr
{
    /// <summary>
    /// GetViewInvoker is used to get the PCEHR view for the given Patient
    /// </summary>
    public partial class GetViewInvoker
    {
        /// <summary>
        /// Gets the CDA view.
        /// </summary>
        /// <param name="patientIdentifier">The patient identifier.</param>
        /// <param name="user">The user.</param>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public ViewResponse GetCdaView(PatientIdentifierBase patientIdentifier, UserDetails user,
                                              ViewRequestBase request)
        {
            getViewResponse response = new getViewResponse();
            PatientMaster patientMaster = null;
            // The out parameters overwrite the response created above. The view data and patient
            // are valid to use only when the returned status is Success.
            var viewResponseBase = GetGenericView(patientIdentifier, user, request, out response, out patientMaster);
            var viewResponse = new ViewResponse
            {
                HipsResponse = viewResponseBase.HipsResponse,
                Document = viewResponseBase.Document
            };

            // Unpacking and demographic checks run only on success. Otherwise the caller gets the
            // failure status with the document from the generic view.
            if (viewResponse.HipsResponse.Status == HipsResponseIndicator.Success)
                ExtractViewCdaPackage(user, viewResponse, patientMaster, response);

            return viewResponse;
        }

        /// <summary>
        /// Gets the a list of Pathology Reports for the given patient
        /// </summary>
        /// <param name="patientIdentifier">The patient identifier.</param>
        /// <param name="user">The user.</param>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public PathologyViewResponse GetPathologyReportView(
            PatientIdentifierBase patientIdentifier, 
            UserDetails user, 
            ViewRequestBase request)
        {
            getViewResponse response = null;
            PatientMaster patientMaster = null;
            var viewResponseBase = GetGenericView(
                patientIdentifier, 
                user, 
                request, 
                out response,
                out patientMaster);
            var viewResponse = new PathologyViewResponse
            {
                HipsResponse = viewResponseBase.HipsResponse
            };

            if (viewResponse.HipsResponse.Status == HipsResponseIndicator.Success)
            {
                // view.data is only read on success; on failure the response may not have been
                // filled in.
                viewResponse.PathologyReports = PathologyReportXml.Convert(response.view.data);
            }
            
            return viewResponse;
        }

        /// <summary>
        /// Gets the a list of Diagnostic Reports for the given patient
        /// </summary>
        /// <param name="patientIdentifier">The patient identifier.</param>
        /// <param name="user">The user.</param>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public DiagnosticImagingViewResponse GetDiagnosticReportView(
            PatientIdentifierBase patientIdentifier, 
            UserDetails user, 
            ViewRequestBase request)
        {
            getViewResponse response = null;
            PatientMaster patientMaster = null;
            var viewResponseBase = GetGenericView(
                patientIdentifier, 
                user, 
                request, 
                out response, 
                out patientMaster);
            var viewResponse = new DiagnosticImagingViewResponse()
            {
                HipsResponse = viewResponseBase.HipsResponse
            };

            if (viewResponse.HipsResponse.Status == HipsResponseIndicator.Success)
            {
                viewResponse.DiagnosticImagingReports = DiagnosticImagingReportXml.Convert(response.view.data);
            }

            return viewResponse;
        }

        /// <summary>
        /// Gets a summary of Health Record Overview for the given patient
        /// </summary>
        /// <param name="patientIdentifier">The patient identifier.</param>
        /// <param name="user">The user.</param>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public HealthRecordOverviewViewResponse GetHealthRecordOverviewView(
            PatientIdentifierBase patientIdentifier,
            UserDetails user,
            ViewRequestBase request)
        {
            getViewResponse response = null;
            PatientMaster patientMaster = null;
            var viewResponseBase = GetGenericView(
                patientIdentifier,
                user,
                request,
                out response,
                out patientMaster);
            var viewResponse = new HealthRecordOverviewViewResponse()
            {
                HipsResponse = viewResponseBase.HipsResponse
            };

            if (viewResponse.HipsResponse.Status == HipsResponseIndicator.Success)
            {
                viewResponse.HealthRecordOverview = HealthRecordOverviewXml.Convert(response.view.data);
            }

            return viewResponse;
        }

        /// <summary>
        /// Extracts the view cda package.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="response">The response.</param>
        /// <param name="patientMaster">The patient master.</param>
        /// <param name="getViewResponse">The get view response.</param>
        private void ExtractViewCdaPackage(UserDetails user, ViewResponse response, PatientMaster patientMaster, getViewResponse getViewResponse )
        {
            // convert the base-64 in the getViewResponse.view.data to file contents
            var cdaPackage = CDAPackageUtility.Extract(getViewResponse.view.data, VerifyCertificate);

            // set the template id
            response.TemplateId = getViewResponse.view.templateID;
            
            // set the primary CDA document
            response.Document = cdaPackage.CDADocumentRoot.FileContent;
            response.FileName = cdaPackage.CDADocumentRoot.FileName;
            response.MimeType = "text/xml";

            // A package may have no attachments. Attachments is assumed to be already created on
            // the response.
            if (cdaPackage.CDADocumentAttachments != null)
            {
                foreach (var attachment in cdaPackage.CDADocumentAttachments)
                {
                    var hipsAttachment = new Attachment();
                    hipsAttachment.FileName = attachment.FileName;
                    hipsAttachment.Contents = attachment.FileContent;
                    response.Attachments.Add(hipsAttachment);
                }
            }
            // The status is reset before the demographic check, so that check records its outcome
            // on a fresh response. The response object must be created before ValidateDemographics
            // is called.
            response.HipsResponse = new HipsResponse( HipsResponseIndicator.Success, null);

            // The check runs against the extracted root document, so a view whose demographics
            // differ from the local patient is still returned, with the result noted on
            // HipsResponse.
            var dg = new DemographicCheck( patientMaster, user );
            dg.ValidateDemographics( response.Document, response.HipsResponse );
        }

        /// <summary>
        /// Validates the service certificate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="certificate">The certificate.</param>
        /// <param name="chain">The chain.</param>
        /// <param name="sslPolicyErrors">The SSL policy errors.</param>
        /// <returns>true or false</returns>
        private bool ValidateServiceCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return DocumentHelper.ValidateServiceCertificate(sender, certificate, chain, sslPolicyErrors);            
        }

        /// <summary>
        /// Verifies the certificate.
        /// </summary>
        /// <param name="certificate">The certificate.</param>
        private void VerifyCertificate(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate)
        {
            var chain = new System.Security.Cryptography.X509Certificates.X509Chain();
            // Only the chain to a trusted root is checked here; revocation is never checked, so a
            // revoked signing certificate still passes.
            chain.ChainPolicy.RevocationMode = System.Security.Cryptography.X509Certificates.X509RevocationMode.NoCheck;
            chain.ChainPolicy.RevocationFlag = System.Security.Cryptography.X509Certificates.X509RevocationFlag.EndCertificateOnly;
            // A failed chain build throws, which aborts CDAPackageUtility.Extract. No partial
            // document is returned.
            if (!chain.Build(certificate))
            {
                throw new System.Security.Cryptography.CryptographicException("The certificate that signed the CDA package could not be validated.");
            }
        }
    }
}
