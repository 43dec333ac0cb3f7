/*
 * Reads clinical documents uploaded locally for a patient: either one document package with its
 * attachments, or a metadata list for a document set. Both public methods resolve the hospital and
 * then the hospital patient from the identifier, and stop with that lookup's response on failure.
 * A fetched package is unpacked with CDAPackageUtility, which has its signing certificate checked
 * by VerifyCertificate.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.Configuration;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrQueueLogic;
using HIPS.PcehrSchemas;
using Torvirix.VendorLibrary.CDAPackage;
using Torvirix.VendorLibrary.HI;
using Torvirix.VendorLibrary.HI.Exceptions;
using LocalClinicalDocumentMetaData = HIPS.PcehrDataStore.Schemas.LocalClinicalDocumentMetaData;

namespace HIPS.CommonBusinessLogic.Pcehr
{
    public class LocalClinicalDocumentLogic
    {
        /// <summary>
        /// Returns Success with the CDA bytes and attachments, DocumentNotFound when no row or no
        /// package exists, or the response of the first failing lookup. The attachments list is
        /// never null and is empty when the package has none; data and document stay null on an
        /// early return.
        /// </summary>
        public HipsResponse GetLocalUploadedDocument(UserDetails user, PatientIdentifierBase patientIdentifier, out LocalClinicalDocument data, out byte[] document, out IList<Attachment> attachments, string sourceSystemSetId, string sourceSystemDocumentId = null)
        {
            var result = new HipsResponse(HipsResponseIndicator.Success);
            data = null;
            document = null;
            attachments = new List<Attachment>();

            // Get the patient
            var pa = new PatientAccess(user);
            Hospital hospital;
            var response = pa.GetHospital(patientIdentifier, out hospital);
            if (response.Status != HipsResponseIndicator.Success)
            {
                result = response;
                return result;
            }
           
            Helpers.GetConnectionCertificate(hospital);
            var pa1 = new PatientAccess(user);
            HospitalPatient hospitalpatient;
            PatientMaster patientMaster;
            response = pa1.GetPatient(patientIdentifier, hospital, out hospitalpatient, out patientMaster, false);
            // A patient without an IHI still gets its local documents; any other non-success
            // status is returned as is.
            if (response.Status != HipsResponseIndicator.Success && response.Status != HipsResponseIndicator.PatientHasNoIhi)
            {
                result = response;
                return result;
            }

            // Get the document/s
            var ddl = new ClinicalDocumentDl(user);
            result = ddl.GetLocalUploadedDocument((int)hospitalpatient.PatientId, out data, sourceSystemSetId, sourceSystemDocumentId);

            if (data != null && data.Package != null)
            {
                // Extract calls VerifyCertificate on the signing certificate; a failed chain
                // raises CryptographicException, which is not caught here and reaches the caller.
                var package = CDAPackageUtility.Extract(data.Package, VerifyCertificate);
                document = package.CDADocumentRoot.FileContent;
                if (package.CDADocumentAttachments != null)
                {
                    foreach (var a in package.CDADocumentAttachments)
                    {
                        var attachment = new Attachment();
                        attachment.FileName = a.FileName;
                        attachment.Contents = a.FileContent;
                        attachments.Add(attachment);
                    }
                }
            }
            else
            {
                // Whatever the data layer returned is replaced by DocumentNotFound when data or
                // its package is missing. The message names the version when a document id was
                // given, and otherwise only the set.
                result = new HipsResponse(HipsResponseIndicator.DocumentNotFound);
  
                if (sourceSystemDocumentId != null)
                {
                    result.HipsErrorMessage = string.Format(ResponseStrings.LocalDocumentVersionNotFound, sourceSystemSetId,sourceSystemDocumentId);
                }
                else
                {
                    result.HipsErrorMessage = string.Format(ResponseStrings.LocalDocumentSetNotFound, sourceSystemSetId);
                }

            }

            return result;
        }


        /// <summary>
        /// Lists document metadata for a set. Unlike GetLocalUploadedDocument, it also accepts a
        /// Warning from the patient lookup and carries it into the result when the listing itself
        /// succeeds.
        /// </summary>
        public HipsResponse ListLocalUploadedDocuments(UserDetails user, PatientIdentifierBase patientIdentifier, out List<LocalClinicalDocumentMetaData> data,  string sourceSystemSetId)
        {
            var result = new HipsResponse(HipsResponseIndicator.Success);
            data = null;
            // Get the patient
            var pa = new PatientAccess(user);
            Hospital hospital;
            var response = pa.GetHospital(patientIdentifier, out hospital);
            if (response.Status != HipsResponseIndicator.Success)
            {
                result = response;
                return result;
            }

            var pa1 = new PatientAccess(user);
            HospitalPatient hospitalpatient;
            PatientMaster patientMaster;
            response = pa1.GetPatient(patientIdentifier, hospital, out hospitalpatient, out patientMaster, false);
            if (response.Status != HipsResponseIndicator.Success && response.Status != HipsResponseIndicator.PatientHasNoIhi && response.Status != HipsResponseIndicator.Warning)
            {
                result = response;
                return result;
            }

            // Get the document/s
            var ddl = new ClinicalDocumentDl(user);
            result = ddl.ListLocalUploadedDocuments((int)hospitalpatient.PatientId, out data, sourceSystemSetId,null);
            // Example: a Warning from the patient lookup with a successful listing returns
            // Warning, while a failed listing keeps the listing's own status.
            if (result.Status == HipsResponseIndicator.Success && response.Status == HipsResponseIndicator.Warning)
                result.Status = response.Status;

            return result;
        }
        /// <summary>
        /// Builds the chain without revocation checking and throws CryptographicException when the
        /// chain cannot be built or reports any status entry, for example for an expired or
        /// untrusted certificate.
        /// </summary>
        private void VerifyCertificate(X509Certificate2 certificate)
        {
            // Build and verify the chain
            var chain = new X509Chain();
            chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            chain.ChainPolicy.RevocationFlag = X509RevocationFlag.EndCertificateOnly;
            var chainBuilt = chain.Build(certificate);
            // Any ChainStatus entry fails verification, even when Build returned true.
            var verifyPolicyStatus = chain.ChainStatus.Length > 0;
            if (!chainBuilt || verifyPolicyStatus)
            {
                throw new CryptographicException("The certificate chain of the document signing certificate could not be verified.");
            }
        }
           
    }
}
