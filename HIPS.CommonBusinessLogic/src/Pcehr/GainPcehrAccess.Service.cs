using System.Net;
using System.Security.Cryptography.X509Certificates;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrSchemas;
using Torvirix.VendorLibrary.PCEHR;
using Torvirix.VendorLibrary.PCEHR.GainPCEHRAccess;

namespace HIPS.CommonBusinessLogic.Pcehr
{
    /// <summary>
    /// Gains the hospital's organisation access to a patient's PCEHR with the gainPCEHRAccess
    /// service.
    /// </summary>
    public partial class GainPcehrAccess
    {
        /// <summary>
        /// The name of the gainPCEHRAccess service under the PCEHR address.
        /// </summary>
        private const string ServiceName = "gainPCEHRAccess";

        /// <summary>
        /// Asks for access to the patient's PCEHR: in an emergency, with the access code the
        /// patient gave, or without a code; and audits the call.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="user">The user access is asked for.</param>
        /// <param name="isEmergency">Whether emergency access is asked for.</param>
        /// <param name="withCode">Whether the access code is given.</param>
        /// <param name="accessCode">The access code.</param>
        /// <returns>The outcome.</returns>
        private GainPcehrAccessResponse GainAccess(PatientIdentifierBase patientIdentifier, UserDetails user, bool isEmergency, bool withCode, string accessCode)
        {
            GainPcehrAccessResponse response = new GainPcehrAccessResponse();
            Hospital hospital;
            HospitalPatient hospitalPatient;
            PatientMaster patientMaster;
            response.HipsResponse = Helpers.GetPatientWithValidatedIhi(patientIdentifier, user, out hospital, out hospitalPatient, out patientMaster);
            if (response.HipsResponse.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            gainPCEHRAccessPCEHRRecord record = new gainPCEHRAccessPCEHRRecord();
            string auditOperationName = AuditOperationNames.GainAccessWithOutCode;
            if (isEmergency)
            {
                record.authorisationDetails = new gainPCEHRAccessPCEHRRecordAuthorisationDetails { accessType = gainPCEHRAccessPCEHRRecordAuthorisationDetailsAccessType.EmergencyAccess };
                auditOperationName = AuditOperationNames.GainAccessEmergency;
            }
            else if (withCode)
            {
                record.authorisationDetails = new gainPCEHRAccessPCEHRRecordAuthorisationDetails { accessType = gainPCEHRAccessPCEHRRecordAuthorisationDetailsAccessType.AccessCode, accessCode = accessCode };
                auditOperationName = AuditOperationNames.GainAccessWithCode;
            }

            CommonPcehrHeader header = Helpers.GetHeader(patientIdentifier, patientMaster.Ihi, user, hospital);
            X509Certificate2 certificate = Helpers.GetConnectionCertificate(hospital);
            ServicePointManager.ServerCertificateValidationCallback = ValidateServiceCertificate;
            GainPCEHRAccessClient client = new GainPCEHRAccessClient(DocumentHelper.GetServiceUri(ServiceName), certificate, certificate);
            try
            {
                response.HipsResponse = DocumentHelper.InvokePcehr(() =>
                {
                    gainPCEHRAccessResponseIndividual individual;
                    return DocumentHelper.ToHipsResponse(client.GainPCEHRAccess(header, record, out individual));
                });
            }
            finally
            {
                client.Close();
            }

            InsertAccessAudit(user, hospital, patientMaster, client, auditOperationName, response.HipsResponse);
            return response;
        }
    }
}
