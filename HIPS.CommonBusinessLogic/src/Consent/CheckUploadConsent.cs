using System;
using System.Collections.Generic;
using System.Linq;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.PcehrDataStore.Schemas;
using HIPS.ConsentSchemas;
using HIPS.CommonSchemas;

namespace HIPS.CommonBusinessLogic.Consent
{
    /// <summary>
    /// Public service class encapsulates checking upload consent
    /// </summary>
    public class CheckUploadConsent
    {
        /// <summary>
        /// Checks the consent to upload information for a patient for a hospital and episode
        /// </summary>
        /// <param name="patientIdentifier">Patient identifier</param>
        /// <param name="admissionDate">Admission date for episode</param>
        /// <param name="user">User information</param>
        /// <returns>Response containing consent state and success</returns>
        public EpisodeConsentResponse CheckConsent(PatientIdentifierBase patientIdentifier, DateTime admissionDate, UserDetails user)
        {
            PatientAccess patientAccess = new PatientAccess(user);
            EpisodeConsentResponse result = new EpisodeConsentResponse();
            result.Response = new HipsResponse(HipsResponseIndicator.Success);
            // The result defaults to Unknown, so it only changes when matching episodes are found.
            result.ConsentStatus = EpisodeConsentStatus.Unknown; // In case the caller chooses not to check the return value.

            Hospital hospital;
            HospitalPatient hospitalPatient;
            PatientMaster patientMaster;

            HipsResponse response = patientAccess.GetHospital(patientIdentifier, out hospital);
            if (response.Status != HipsResponseIndicator.Success)
            {
                result.Response = response;
                return result;
            }

            response = patientAccess.GetPatient(patientIdentifier, hospital, out hospitalPatient, out patientMaster);
            // Archived patient records are still checked for consent.
            if (response.Status != HipsResponseIndicator.Success &&
                response.Status != HipsResponseIndicator.IsNotNew &&
                response.Status != HipsResponseIndicator.PatientRecordIsArchived)
            {
                result.Response = response;
                return result;
            }

            List<Episode> episodesMatchingAdmissionDate = patientAccess.GetAllEpisodesWithoutCancelled(patientIdentifier, admissionDate, hospitalPatient);

            // If this is null then it is an error occured in the database call.
            if (episodesMatchingAdmissionDate == null)
            {
                // A database failure gives DataErrorOccurred and a missing episode EpisodeNotFound;
                // in both cases the status stays Unknown.
                result.Response = new HipsResponse(HipsResponseIndicator.DataErrorOccurred);
            }
            else if (episodesMatchingAdmissionDate.Count == 0) // If this is 0 no episode matches the admission date
            {
                result.Response = new HipsResponse(HipsResponseIndicator.EpisodeNotFound);
            }
            else if (episodesMatchingAdmissionDate.Where(ep => ep.ConsentWithdrawn == true).Count() > 0)
            {
                result.ConsentStatus = EpisodeConsentStatus.Withdrawn;
            }
            else
            {
                // Consent is treated as existing whenever no matching episode has withdrawn it.
                result.ConsentStatus = EpisodeConsentStatus.ConsentExists;
            }

            return result;
        }
    }
}
