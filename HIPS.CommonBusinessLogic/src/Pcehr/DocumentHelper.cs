using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using HIPS.CommonBusinessLogic.Utility;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.Cda;
using HIPS.PcehrSchemas;
using Torvirix.VendorLibrary.CDAPackage;
using Torvirix.VendorLibrary.PCEHR;
using Torvirix.VendorLibrary.PCEHR.DocumentRepository;
using Torvirix.VendorLibrary.PCEHR.ListDocuments;

namespace HIPS.CommonBusinessLogic.Pcehr
{
    /// <summary>
    /// What the PCEHR document operations share: the address of the PCEHR services and the check
    /// of their server certificate, the reading of the registry's document entries, and the
    /// signed package of a CDA document.
    /// </summary>
    internal static class DocumentHelper
    {
        /// <summary>
        /// The appSetting that holds the base address of the PCEHR services; each service is
        /// called at its name below it.
        /// </summary>
        private const string PcehrEndPointSetting = "PcehrEndPoint";

        /// <summary>
        /// Gets the address of a PCEHR service.
        /// </summary>
        /// <param name="serviceName">The name of the service, such as removeDocument.</param>
        /// <returns>The address; null when no base address is configured.</returns>
        internal static Uri GetServiceUri(string serviceName)
        {
            string baseAddress = ConfigurationManager.AppSettings[PcehrEndPointSetting];
            if (string.IsNullOrEmpty(baseAddress))
            {
                return null;
            }

            return new Uri(new Uri(baseAddress.TrimEnd('/') + "/"), serviceName);
        }

        /// <summary>
        /// Checks the certificate of a PCEHR service: it is accepted only when it is issued for
        /// the address called and its chain, revocation included, builds without error.
        /// </summary>
        /// <param name="sender">The connection.</param>
        /// <param name="certificate">The service's certificate.</param>
        /// <param name="chain">The chain of the certificate.</param>
        /// <param name="sslPolicyErrors">The errors found in the certificate.</param>
        /// <returns>True when the certificate is valid.</returns>
        internal static bool ValidateServiceCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Runs a call to a PCEHR service and works out its outcome. The call gives the outcome
        /// of the service's answer; a SOAP fault gives its error code and message, and any other
        /// failure (such as a transport error) its message, each classified by
        /// <see cref="FaultHelper"/>.
        /// </summary>
        /// <param name="call">The call, giving the outcome of the answer.</param>
        /// <returns>The outcome.</returns>
        internal static HipsResponse InvokePcehr(Func<HipsResponse> call)
        {
            HipsResponse response = new HipsResponse(HipsResponseIndicator.PcehrServiceException);
            try
            {
                return call();
            }
            catch (FaultException<StandardErrorType> ex)
            {
                response.ResponseCode = ex.Detail.errorCode.ToString();
                response.ResponseCodeDescription = ex.Detail.message;
            }
            catch (Exception ex)
            {
                response.ResponseCode = ex.Message;
                if (ex.InnerException != null)
                {
                    response.ResponseCodeDescription = ex.InnerException.Message;
                }
            }

            response.Status = FaultHelper.ConvertToHipsResponseIndicator(
                FaultHelper.ClassifyMessages(new[] { response.ResponseCode, response.ResponseCodeDescription }.Where(m => m != null).ToArray()));
            return response;
        }

        /// <summary>
        /// Works out the outcome of a PCEHR answer from its response status.
        /// </summary>
        /// <param name="status">The response status of the answer.</param>
        /// <returns>The outcome, with the status's code, description and details.</returns>
        internal static HipsResponse ToHipsResponse(responseStatusType status)
        {
            HipsResponse response = new HipsResponse(FaultHelper.ConvertToHipsResponseIndicator(FaultHelper.ClassifyMessages(status.code)));
            response.ResponseCode = status.code;
            response.ResponseCodeDescription = status.description;
            response.ResponseCodeDetails = status.details;
            return response;
        }

        /// <summary>
        /// Works out the outcome of an answer of the PCEHR document registry or repository: from
        /// its errors when it has any, else from its status.
        /// </summary>
        /// <param name="status">The registry status of the answer.</param>
        /// <param name="errors">The errors of the answer; null when there are none.</param>
        /// <returns>The outcome, with the status and the errors' contexts.</returns>
        internal static HipsResponse ToHipsResponse(string status, RegistryErrorList errors)
        {
            FaultAction action = errors == null ? FaultHelper.ClassifyMessages(status) : FaultHelper.Classify(errors);
            HipsResponse response = new HipsResponse(FaultHelper.ConvertToHipsResponseIndicator(action));
            response.ResponseCode = status;
            if (errors != null && errors.RegistryError != null)
            {
                response.ResponseCodeDescription = string.Join("; ", errors.RegistryError.Select(e => e.codeContext));
                response.ResponseCodeDetails = string.Join("; ", errors.RegistryError.Select(e => e.errorCode));
            }

            return response;
        }

        /// <summary>
        /// Reads the metadata of a document from its registry entry.
        /// </summary>
        /// <param name="entry">The registry entry.</param>
        /// <returns>The document's metadata.</returns>
        internal static DocumentMetaDataItem ToDocumentMetaDataItem(ExtrinsicObjectType entry)
        {
            ClassificationType classCode = XdsMetadataHelper.GetClassification(entry, XdsMetadataHelper.ClassCodeScheme);
            ClassificationType formatCode = XdsMetadataHelper.GetClassification(entry, XdsMetadataHelper.FormatCodeScheme);
            ClassificationType facilityType = XdsMetadataHelper.GetClassification(entry, XdsMetadataHelper.HealthcareFacilityTypeCodeScheme);
            ClassificationType practiceSetting = XdsMetadataHelper.GetClassification(entry, XdsMetadataHelper.PracticeSettingCodeScheme);
            ClassificationType author = XdsMetadataHelper.GetClassification(entry, XdsMetadataHelper.AuthorScheme);
            return new DocumentMetaDataItem
            {
                DocumentUniqueId = XdsMetadataHelper.GetExternalIdentifier(entry, XdsMetadataHelper.UniqueIdScheme),
                RepositoryUniqueId = XdsMetadataHelper.GetSlotValue(entry.Slot, "repositoryUniqueId"),
                Status = XdsMetadataHelper.ToDocumentStatus(entry.status),
                CreationTime = XdsMetadataHelper.ParseTime(XdsMetadataHelper.GetSlotValue(entry.Slot, "creationTime")),
                ServiceStartTime = XdsMetadataHelper.ParseTime(XdsMetadataHelper.GetSlotValue(entry.Slot, "serviceStartTime")),
                ServiceStopTime = XdsMetadataHelper.ParseTime(XdsMetadataHelper.GetSlotValue(entry.Slot, "serviceStopTime")),
                DocumentClassCode = classCode == null ? null : classCode.nodeRepresentation,
                DocumentClassCodeName = classCode == null ? null : XdsMetadataHelper.GetText(classCode.Name),
                FormatCode = formatCode == null ? null : formatCode.nodeRepresentation,
                FormatCodeName = formatCode == null ? null : XdsMetadataHelper.GetText(formatCode.Name),
                HealthcareFacilityTypeCode = facilityType == null ? null : facilityType.nodeRepresentation,
                PracticeSettingCode = practiceSetting == null ? null : practiceSetting.nodeRepresentation,
                AuthorInstitution = author == null ? null : XdsMetadataHelper.GetSlotValue(author.Slot, "authorInstitution"),
                AuthorPerson = author == null ? null : XdsMetadataHelper.GetSlotValue(author.Slot, "authorPerson")
            };
        }

        /// <summary>
        /// Makes the signed package of a CDA document and its attachments, approved by the
        /// document's author and signed with the certificate.
        /// </summary>
        /// <param name="cdaDocument">The CDA document.</param>
        /// <param name="attachments">The files the document refers to.</param>
        /// <param name="signingCertificate">The certificate, with its private key, that signs the package.</param>
        /// <returns>The package (a zip file).</returns>
        internal static byte[] CreatePackage(byte[] cdaDocument, IEnumerable<Attachment> attachments, X509Certificate2 signingCertificate)
        {
            CdaDocument document = new CdaDocument { Content = cdaDocument };
            document.Load();
            CDAPackage package = new CDAPackage(document.GetAuthor().ToApprover());
            foreach (Attachment attachment in attachments ?? Enumerable.Empty<Attachment>())
            {
                package.AddDocumentAttachment(attachment.FileName, attachment.Contents);
            }

            package.CreateRootDocument(cdaDocument);
            return CDAPackageUtility.Create(package, signingCertificate);
        }
    }
}
