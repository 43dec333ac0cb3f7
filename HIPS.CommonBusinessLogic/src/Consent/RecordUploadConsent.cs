using System;
using System.Collections.Generic;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.DataAccess;

namespace HIPS.CommonBusinessLogic.Consent
{
    /// <summary>
    /// This class is used to handle requests relating to a patient's upload consent indicator
    /// </summary>
    public class RecordUploadConsent
    {
        /// <summary>
        /// This method finds all the known episodes for the specified patient in the specified hospital and
        /// updates the ConsentWithdrawn indicator, and also inserts a row into the ConsentAudit table
        /// </summary>
        /// <param name="patientIdentifier">The patient to which this applies</param>
        /// <param name="admissionDate">The admission date of the episode to which this applies</param>
        /// <param name="user">The user enquiring</param>
        /// <returns>The response</returns>
        public HipsResponse RecordConsent(bool consentWithdrawn, PatientIdentifierBase patientIdentifier, DateTime admissionDate, UserDetails user, byte[] auditInformation)
        {
            // One PatientAccess serves the lookups and every episode update in the loop below.
            PatientAccess patientAccess = new PatientAccess(user);

            // Check that the hospital is known
            Hospital hospital;
            HipsResponse response = patientAccess.GetHospital(patientIdentifier, out hospital);
            if (response.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            // Check that the patient exists
            // Get the patient
            HospitalPatient hospitalPatient;
            PatientMaster patient;
            response = patientAccess.GetPatient(patientIdentifier, hospital, out hospitalPatient, out patient, false);
            // As with disclosure, a missing patient alias and the use of NPA identifiers still
            // allow consent to be recorded. Only other failures are returned.
            if (response.Status != HipsResponseIndicator.Success && response.Status != HipsResponseIndicator.PatientAliasNotFound && response.Status != HipsResponseIndicator.NPAIdentifiersAreUsed)
            {
                return response;
            }

            //Authenticate the user
            if (!User.PopulateAndValidateUser(hospital, user))
            {
                return new HipsResponse(HipsResponseIndicator.AuthenticationFailed);
            }

            // Find all the episodes
            List<Episode> episodes = patientAccess.GetAllEpisodesWithoutCancelled(patientIdentifier, admissionDate, hospitalPatient);
            // Null and empty episode lists are both reported as EpisodeNotFound, so the loop below
            // always runs at least once.
            if (episodes == null)
            {
                return new HipsResponse(HipsResponseIndicator.EpisodeNotFound);
            }
            if (episodes.Count==0)
            {
                return new HipsResponse(HipsResponseIndicator.EpisodeNotFound);
            }

            // We return the last response, so start by assuming a data error
            HipsResponse ret = new HipsResponse( HipsResponseIndicator.DataErrorOccurred);

            // Update each episode
            foreach (Episode episode in episodes)
            {
                // Every non-cancelled episode returned for the patient and admission date gets the
                // same flag. For example, three matching episodes produce three audit rows and
                // three episode updates.
                episode.ConsentWithdrawn = consentWithdrawn;

                ConsentAudit consentAudit = new ConsentAudit();
                // EpisodeId must already be assigned, because .Value throws on a null id.
                consentAudit.EpisodeId = episode.EpisodeId.Value;
                consentAudit.ConsentWithdrawn = consentWithdrawn;
                consentAudit.AuditInformation = auditInformation;

                ConsentAuditDl consentAuditDl = new ConsentAuditDl(user);

                // Each episode writes its audit row before the episode update. A failure stops the
                // loop immediately, and the episodes already processed keep their new flag and
                // audit rows.
                if (consentAuditDl.Insert(consentAudit) && patientAccess.EpisodeDataAccess.Update(episode))
                {
                    // The response only becomes Success after at least one episode completes,
                    // so the initial DataErrorOccurred value is never returned after a successful
                    // run.
                    ret.Status = HipsResponseIndicator.Success;
                }

                else
                {
                    return new HipsResponse(HipsResponseIndicator.DataErrorOccurred);
                }

            }
            return ret;
        }

    }
}
