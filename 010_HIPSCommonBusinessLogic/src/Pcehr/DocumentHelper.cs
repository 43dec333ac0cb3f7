using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using HIPS.CommonBusinessLogic.Utility;
using HIPS.CommonSchemas.Cda;
using HIPS.PcehrSchemas;
using Torvirix.VendorLibrary.CDAPackage;
using Torvirix.VendorLibrary.PCEHR;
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
