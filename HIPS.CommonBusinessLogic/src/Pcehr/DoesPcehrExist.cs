using System;
using System.ServiceModel;
using HIPS.CommonBusinessLogic.Ihi;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.Exceptions;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.IhiSchemas.Schemas;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrSchemas;
using HIPS.PcehrSchemas.Exceptions;
using Torvirix.VendorLibrary.PCEHR;
using Torvirix.VendorLibrary.PCEHR.DoesPCEHRExist;

namespace HIPS.CommonBusinessLogic.Pcehr
{
    /// <summary>
    /// Asks the PCEHR whether a patient has an advertised record, and keeps the answer as what the
    /// hospital's organisation knows of the patient's PCEHR.
    /// </summary>
    public class DoesPcehrExist
    {
        /// <summary>
        /// The name of the PCEHR service.
        /// </summary>
        private const string ServiceName = "doesPCEHRExist";

        /// <summary>
        /// Finds the patient of an identifier, checks the date of birth given (unless told not to)
        /// and the patient's IHI, and asks the PCEHR whether the patient has an advertised record.
        /// </summary>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="dateOfBirth">The patient's date of birth, which must be the date held or the
        /// date registered with the IHI.</param>
        /// <param name="user">The user the question is asked for.</param>
        /// <param name="skipDateOfBirthCheck">True when the caller has no date of birth to check.</param>
        /// <returns>The answer, or the failure of the checks before it.</returns>
        /// <exception cref="ItemNotFoundException">The hospital or the patient was not found.</exception>
        /// <exception cref="InvalidUserException">The user cannot act for the hospital.</exception>
        /// <exception cref="PcehrServiceUnavailableException">The PCEHR could not be reached.</exception>
        public DoesPcehrExistResponse IsPcehrAdvertised(PatientIdentifierBase patientIdentifier, DateTime dateOfBirth, UserDetails user, bool skipDateOfBirthCheck)
        {
            PatientAccess patientAccess = new PatientAccess(user);
            Hospital hospital;
            HipsResponse response = patientAccess.GetHospital(patientIdentifier, out hospital);
            if (hospital == null)
            {
                throw new ItemNotFoundException(ItemNotFoundException.ItemType.Hospital, patientIdentifier.HospitalCodeSystem, patientIdentifier.HospitalCode);
            }

            if (response.Status == HipsResponseIndicator.UnableToPopulateUser)
            {
                throw new InvalidUserException(response.HipsErrorMessage);
            }

            HospitalPatient hospitalPatient;
            PatientMaster patientMaster;
            response = patientAccess.GetPatient(patientIdentifier, hospital, out hospitalPatient, out patientMaster, false);
            if (response.Status == HipsResponseIndicator.PatientNotFound)
            {
                throw new ItemNotFoundException(ItemNotFoundException.ItemType.Patient, hospital.Description, patientIdentifier.ToString());
            }

            if (response.Status != HipsResponseIndicator.Success)
            {
                return new DoesPcehrExistResponse { HipsResponse = response };
            }

            if (!skipDateOfBirthCheck && dateOfBirth.Date != patientMaster.DateOfBirth.Date && dateOfBirth.Date != patientMaster.RegisteredDateOfBirth.Date)
            {
                return new DoesPcehrExistResponse
                {
                    HipsResponse = new HipsResponse(HipsResponseIndicator.ValidationFailed, string.Format(
                        "The date of birth {0:d} is not the date of birth of {1}.", dateOfBirth, patientIdentifier))
                };
            }

            IhiSearchResponse ihiResponse = new PatientIhiValidation().GetValidatedIhi(patientIdentifier, hospital, user, patientMaster);
            if (ihiResponse.HipsResponse.Status != HipsResponseIndicator.Success && ihiResponse.HipsResponse.Status != HipsResponseIndicator.ValidationPeriodHasExpiredReturnExisting)
            {
                return new DoesPcehrExistResponse { HipsResponse = ihiResponse.HipsResponse };
            }

            DoesPcehrExistResponse result = PcehrExists(patientIdentifier, hospital, patientMaster, user);
            if (result.HipsResponse.Status == HipsResponseIndicator.PcehrConnectionError)
            {
                throw new PcehrServiceUnavailableException(result.HipsResponse);
            }

            return result;
        }

        /// <summary>
        /// Asks the PCEHR whether the patient of an IHI has an advertised record, for the hospital's
        /// organisation, and keeps the answer as what the organisation knows of the patient's PCEHR.
        /// The call is audited. When the PCEHR cannot be reached, the patient is left for the IHI
        /// clean-up to ask again.
        /// </summary>
        /// <param name="patientIdentifier">The patient identifier the question is asked by; may be null.</param>
        /// <param name="hospital">The hospital.</param>
        /// <param name="patientMaster">The patient, with the IHI.</param>
        /// <param name="user">The user the question is asked for.</param>
        /// <returns>Whether the record exists (null when the PCEHR did not answer) and whether
        /// access to it needs a code; Success, or PatientHasNoIhi, InvalidUser,
        /// PcehrServiceException when the PCEHR refused the request, or PcehrConnectionError when it
        /// could not be reached.</returns>
        public DoesPcehrExistResponse PcehrExists(PatientIdentifierBase patientIdentifier, Hospital hospital, PatientMaster patientMaster, UserDetails user)
        {
            DoesPcehrExistResponse result = new DoesPcehrExistResponse { HipsResponse = new HipsResponse(HipsResponseIndicator.Success) };
            if (string.IsNullOrEmpty(patientMaster.Ihi))
            {
                result.HipsResponse = new HipsResponse(HipsResponseIndicator.PatientHasNoIhi, "The patient has no IHI to ask the PCEHR about.");
                return result;
            }

            if (!User.PopulateAndValidateUser(hospital, user))
            {
                result.HipsResponse = new HipsResponse(HipsResponseIndicator.InvalidUser, "The user details are not sufficient to act for the hospital.");
                return result;
            }

            DoesPCEHRExistClient client = null;
            try
            {
                client = new DoesPCEHRExistClient(DocumentHelper.GetServiceUri(ServiceName), Helpers.GetConnectionCertificate(hospital), Helpers.GetConnectionCertificate(hospital));
                doesPCEHRExistResponse response = client.DoesPCEHRExist(Helpers.GetHeader(patientIdentifier, patientMaster.Ihi, user, hospital));
                result.PcehrExists = response.PCEHRExists;
                if (response.accessCodeRequiredSpecified)
                {
                    result.AccessCodeRequired = response.accessCodeRequired;
                }

                StoreAdvertised(hospital, patientMaster, response.PCEHRExists, user);
            }
            catch (FaultException<StandardErrorType> ex)
            {
                result.HipsResponse = new HipsResponse(HipsResponseIndicator.PcehrServiceException, ex.Detail.message)
                {
                    ResponseCode = ex.Detail.errorCode.ToString(),
                    ResponseCodeDescription = ex.Detail.message
                };
            }
            catch (Exception ex)
            {
                result.HipsResponse = new HipsResponse(HipsResponseIndicator.PcehrConnectionError, ex.Message)
                {
                    ResponseCode = ex.GetType().Name,
                    ResponseCodeDescription = ex.InnerException == null ? null : ex.InnerException.Message
                };
                new PendingIhiPcehrLookupDl(user).Insert(new PendingIhiPcehrLookup { PatientMasterId = patientMaster.PatientMasterId, HealthProviderOrganisationId = hospital.HealthProviderOrganisationId });
            }
            finally
            {
                if (client != null)
                {
                    client.Close();
                }
            }

            if (client != null)
            {
                Helpers.InsertAudit(patientMaster, user, hospital, AuditOperationNames.DoesPcehrExist, result.HipsResponse, client.SoapMessages);
            }

            return result;
        }

        /// <summary>
        /// Keeps whether the patient's record is advertised to the hospital's organisation.
        /// </summary>
        private static void StoreAdvertised(Hospital hospital, PatientMaster patientMaster, bool advertised, UserDetails user)
        {
            HealthProviderOrganisationPatientDl dataAccess = new HealthProviderOrganisationPatientDl(user);
            HealthProviderOrganisationPatient item;
            if (dataAccess.Get(hospital.HpiO, patientMaster.PatientMasterId.Value, out item))
            {
                item.PcehrAdvertised = advertised;
                dataAccess.Update(item);
            }
            else
            {
                item.HealthProviderOrganisationId = hospital.HealthProviderOrganisationId;
                item.PatientMasterId = patientMaster.PatientMasterId;
                item.PcehrAdvertised = advertised;
                dataAccess.Insert(item);
            }
        }
    }
}
