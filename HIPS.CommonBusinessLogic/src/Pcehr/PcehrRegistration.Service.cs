using System.Net;
using System.Security.Cryptography.X509Certificates;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrSchemas;
using Torvirix.VendorLibrary.PCEHR;
using Torvirix.VendorLibrary.PCEHR.RegisterPCEHR;

namespace HIPS.CommonBusinessLogic.Pcehr
{
    /// <summary>
    /// Registers a patient for a PCEHR with the registerPCEHR service.
    /// </summary>
    public static partial class PcehrRegistration
    {
        /// <summary>
        /// The name of the registerPCEHR service under the PCEHR address.
        /// </summary>
        private const string ServiceName = "registerPCEHR";

        /// <summary>
        /// Sends the registration request for the patient and audits the call.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="patientMaster">The patient; without an IHI the request identifies the patient by the demographics in it.</param>
        /// <param name="hospital">The hospital whose organisation registers the patient.</param>
        /// <param name="request">The registration request.</param>
        /// <param name="user">The user the patient is registered by.</param>
        /// <returns>The outcome, with the patient.</returns>
        private static PcehrRegistrationResponse _CallRegisterPcehr(PatientIdentifierBase patientIdentifier, PatientMaster patientMaster, Hospital hospital, registerPCEHR request, UserDetails user)
        {
            PcehrRegistrationResponse response = new PcehrRegistrationResponse();
            response.PatientMasterId = patientMaster.PatientMasterId ?? 0;
            CommonPcehrHeader header = Helpers.GetHeader(patientIdentifier, patientMaster.Ihi, user, hospital);
            X509Certificate2 certificate = Helpers.GetConnectionCertificate(hospital);
            ServicePointManager.ServerCertificateValidationCallback = ValidateServiceCertificate;
            RegisterPCEHRClient client = new RegisterPCEHRClient(DocumentHelper.GetServiceUri(ServiceName), certificate, certificate);
            try
            {
                response.HipsResponse = DocumentHelper.InvokePcehr(() => DocumentHelper.ToHipsResponse(client.RegisterPCEHR(header, request).responseStatus));
            }
            finally
            {
                client.Close();
            }

            InsertRegistrationAudit(patientMaster, user, hospital, AuditOperationNames.RegisterPcehr, response.HipsResponse, client);
            return response;
        }
    }
}
