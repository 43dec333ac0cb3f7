using System;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrSchemas;
using Torvirix.VendorLibrary.CDAPackage;
using Torvirix.VendorLibrary.PCEHR;
using Torvirix.VendorLibrary.PCEHR.DocumentRepository;

namespace HIPS.CommonBusinessLogic.Pcehr
{
    /// <summary>
    /// Retrieves a document from a patient's PCEHR with the document repository's retrieve
    /// service, and unpacks its signed package.
    /// </summary>
    public class DownloadDocument
    {
        /// <summary>
        /// The name of the document repository's retrieve service under the PCEHR address.
        /// </summary>
        private const string ServiceName = "getDocument";

        /// <summary>
        /// Retrieves the document, checks the signature of its package and returns the CDA
        /// document with its attachments.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="user">The user the document is retrieved for.</param>
        /// <param name="request">The document and the repository that holds it.</param>
        /// <returns>The document, with the outcome.</returns>
        public DocumentResponse RetrieveDocument(PatientIdentifierBase patientIdentifier, UserDetails user, DocumentRequest request)
        {
            DocumentResponse response = new DocumentResponse();
            Hospital hospital;
            HospitalPatient hospitalPatient;
            PatientMaster patientMaster;
            response.HipsResponse = Helpers.GetPatientWithValidatedIhi(patientIdentifier, user, out hospital, out hospitalPatient, out patientMaster);
            if (response.HipsResponse.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            RetrieveDocumentSetRequestType retrieveRequest = new RetrieveDocumentSetRequestType
            {
                DocumentRequest = new[]
                {
                    new RetrieveDocumentSetRequestTypeDocumentRequest { RepositoryUniqueId = request.RepositoryUniqueId, DocumentUniqueId = request.DocumentUniqueId }
                }
            };
            CommonPcehrHeader header = Helpers.GetHeader(patientIdentifier, patientMaster.Ihi, user, hospital);
            X509Certificate2 certificate = Helpers.GetConnectionCertificate(hospital);
            ServicePointManager.ServerCertificateValidationCallback = DocumentHelper.ValidateServiceCertificate;
            GetDocumentClient client = new GetDocumentClient(DocumentHelper.GetServiceUri(ServiceName), certificate, certificate);
            RetrieveDocumentSetResponseType answer = null;
            try
            {
                response.HipsResponse = DocumentHelper.InvokePcehr(() =>
                {
                    answer = client.GetDocument(header, retrieveRequest);
                    return DocumentHelper.ToHipsResponse(answer.RegistryResponse.status, answer.RegistryResponse.RegistryErrorList);
                });
            }
            finally
            {
                client.Close();
            }

            Helpers.InsertAudit(patientMaster, user, hospital, AuditOperationNames.RetrieveDocument, response.HipsResponse, client.SoapMessages);
            if (response.HipsResponse.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            try
            {
                // The package's signature is checked, and its signer's certificate, as it is
                // unpacked.
                CDAPackage package = CDAPackageUtility.Extract(answer.DocumentResponse[0].Document, VerifyCertificate);
                response.Document = package.CDADocumentRoot.FileContent;
                response.FileName = package.CDADocumentRoot.FileName;
                response.MimeType = "text/xml";
                if (package.CDADocumentAttachments != null)
                {
                    foreach (CDAPackageFile file in package.CDADocumentAttachments)
                    {
                        response.Attachments.Add(new Attachment { FileName = file.FileName, Contents = file.FileContent });
                    }
                }
            }
            catch (Exception ex)
            {
                response.HipsResponse = new HipsResponse(ex);
            }

            return response;
        }

        /// <summary>
        /// Rejects the certificate that signed the package when its chain to a trusted root
        /// cannot be built; revocation is not checked.
        /// </summary>
        private void VerifyCertificate(X509Certificate2 certificate)
        {
            X509Chain chain = new X509Chain();
            chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            chain.ChainPolicy.RevocationFlag = X509RevocationFlag.EndCertificateOnly;
            if (!chain.Build(certificate))
            {
                throw new CryptographicException("The certificate that signed the CDA package could not be validated.");
            }
        }
    }
}
