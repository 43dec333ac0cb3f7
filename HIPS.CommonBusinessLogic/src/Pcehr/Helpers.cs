using System;
using System.Security.Cryptography.X509Certificates;
using HIPS.CommonBusinessLogic.Ihi;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.IhiSchemas.Schemas;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using Torvirix.VendorLibrary.Common;
using Torvirix.VendorLibrary.PCEHR;

namespace HIPS.CommonBusinessLogic.Pcehr
{
    /// <summary>
    /// What every call to the PCEHR needs: the patient with a validated IHI, the request header,
    /// the organisation's certificate, and the audit of the call.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// The name of the product in the PCEHR request header.
        /// </summary>
        private const string ProductName = "HIPS";

        /// <summary>
        /// Finds the hospital and the patient of the identifier and checks the patient's IHI with
        /// the HI Service and the local records, as every call about a patient's PCEHR requires.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="user">The user the call is made for.</param>
        /// <param name="hospital">The hospital found.</param>
        /// <param name="hospitalPatient">The patient at the hospital.</param>
        /// <param name="patientMaster">The patient, with the IHI.</param>
        /// <returns>Success, or the first failure of the hospital, patient or IHI checks.</returns>
        internal static HipsResponse GetPatientWithValidatedIhi(PatientIdentifierBase patientIdentifier, UserDetails user, out Hospital hospital, out HospitalPatient hospitalPatient, out PatientMaster patientMaster)
        {
            PatientAccess patientAccess = new PatientAccess(user);
            hospitalPatient = null;
            patientMaster = null;
            HipsResponse response = patientAccess.GetHospital(patientIdentifier, out hospital);
            if (response.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            response = patientAccess.GetPatient(patientIdentifier, hospital, out hospitalPatient, out patientMaster, false);
            if (response.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            IhiSearchResponse ihiResponse = new PatientIhiValidation().GetValidatedIhi(patientIdentifier, hospital, user, patientMaster, null);
            if (ihiResponse.HipsResponse.Status != HipsResponseIndicator.Success)
            {
                return ihiResponse.HipsResponse;
            }

            // The local check can turn the successful status into a failure.
            patientAccess.ValidateLocalIhiInformation(patientMaster, ihiResponse.HipsResponse);
            return ihiResponse.HipsResponse;
        }

        /// <summary>
        /// Makes the header of a PCEHR request about the IHI, for the user at the hospital's
        /// organisation. A provider with an HPI-I is named by it; any other user by the local
        /// login (an authorised employee by the authorised employee's user id).
        /// </summary>
        /// <param name="patientIdentifier">The patient the request is about.</param>
        /// <param name="ihi">The IHI of the patient; null when the request is not about an existing PCEHR.</param>
        /// <param name="user">The user the request is made for.</param>
        /// <param name="hospital">The hospital, whose organisation (HPI-O) makes the request.</param>
        /// <returns>The header.</returns>
        internal static CommonPcehrHeader GetHeader(PatientIdentifierBase patientIdentifier, string ihi, UserDetails user, Hospital hospital)
        {
            CommonPcehrHeader header = new CommonPcehrHeader
            {
                IhiNumber = ihi,
                UserName = user.Name,
                OrganisationId = hospital.HpiO,
                OrganisationName = hospital.HpioName,
                ClientSystemType = CommonPcehrHeaderClientSystemType.CIS,
                ProductName = ProductName,
                ProductVersion = typeof(Helpers).Assembly.GetName().Version.ToString(),
                ProductPlatform = Environment.OSVersion.ToString()
            };
            if (user.Role == UserRole.Provider && !string.IsNullOrEmpty(user.HpiI))
            {
                header.UserId = user.HpiI;
                header.UserIdType = CommonPcehrHeaderUserIDType.HPII;
            }
            else
            {
                header.UserId = user.Role == UserRole.AuthorisedEmployee ? user.AuthorisedEmployeeUserId : user.Login;
                header.UserIdType = CommonPcehrHeaderUserIDType.LocalSystemIdentifier;
            }

            return header;
        }

        /// <summary>
        /// Gets the certificate of the hospital's organisation that signs the PCEHR requests and
        /// the document packages and opens the TLS connection: the one in the local machine's
        /// personal store with the hospital's PCEHR certificate serial number.
        /// </summary>
        /// <param name="hospital">The hospital.</param>
        /// <returns>The certificate.</returns>
        internal static X509Certificate2 GetConnectionCertificate(Hospital hospital)
        {
            return X509CertificateUtil.GetCertificate(hospital.PcehrCertSerial, X509FindType.FindBySerialNumber, StoreName.My, StoreLocation.LocalMachine, false);
        }

        /// <summary>
        /// Records a call to the PCEHR: the operation, its outcome and the SOAP messages, for the
        /// patient (and the IHI it held) and the hospital's organisation.
        /// </summary>
        /// <param name="patientMaster">The patient the call was about.</param>
        /// <param name="user">The user the call was made for.</param>
        /// <param name="hospital">The hospital whose organisation made the call.</param>
        /// <param name="operationName">The name of the operation (see AuditOperationNames).</param>
        /// <param name="response">The outcome of the call.</param>
        /// <param name="soapMessages">The SOAP request and response.</param>
        /// <returns>True when the audit record was written.</returns>
        internal static bool InsertAudit(PatientMaster patientMaster, UserDetails user, Hospital hospital, string operationName, HipsResponse response, SoapMessages soapMessages)
        {
            return new PcehrAuditDl(user).Insert(
                patientMaster.PatientMasterId,
                operationName,
                response.ToString(),
                soapMessages.SoapRequest,
                soapMessages.SoapResponse,
                patientMaster.Ihi,
                hospital.HpiO);
        }

        /// <summary>
        /// Makes a deep copy of a serializable object.
        /// </summary>
        /// <typeparam name="T">The type of the object.</typeparam>
        /// <param name="source">The object to copy.</param>
        /// <returns>The copy.</returns>
        internal static T Clone<T>(T source)
        {
            return Ihi.Helpers.Clone(source);
        }
    }
}
