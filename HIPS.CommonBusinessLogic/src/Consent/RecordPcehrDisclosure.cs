using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.DataAccess;

namespace HIPS.CommonBusinessLogic.Consent
{
    /// <summary>
    /// This class is used to handle requests relating to a patient's PCEHR disclosure indicator
    /// </summary>
    public class RecordPcehrDisclosure
    {
        /// <summary>
        /// This method updates the HealthProviderOrganisationPatient table and also
        /// inserts a row into the DisclosureAudit table
        /// </summary>
        /// <param name="patientIdentifier">The patient to which this applies</param>
        /// <param name="user">The user enquiring</param>
        /// <returns>The response</returns>
        public HipsResponse RecordDisclosure(bool pcehrDisclosed, PatientIdentifierBase patientIdentifier, UserDetails user, byte[] auditInformation)
        {
            // A single PatientAccess is shared by the hospital lookup, the patient lookup and the
            // indicator read and write, so all of them go through the same user context.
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
            // A missing patient alias and the use of NPA identifiers are not fatal here. The
            // disclosure is still recorded against the patient master that was found. Any other
            // non-successful status is returned to the caller unchanged.
            if (response.Status != HipsResponseIndicator.Success && response.Status != HipsResponseIndicator.PatientAliasNotFound && response.Status != HipsResponseIndicator.NPAIdentifiersAreUsed)
            {
                return response;
            }

            //Authenticate the user
            if (!User.PopulateAndValidateUser(hospital, user))
            {
                return new HipsResponse(HipsResponseIndicator.AuthenticationFailed);
            }

            // Create the disclosure audit object
            DisclosureAudit disclosureAudit = new DisclosureAudit();
            disclosureAudit.HealthProviderOrganisationId = hospital.HealthProviderOrganisationId;
            // PatientMasterId is read with .Value, so the patient master returned above must carry
            // an identifier. A null here throws InvalidOperationException instead of producing a
            // HipsResponse.
            disclosureAudit.PatientMasterId = patient.PatientMasterId.Value;
            disclosureAudit.PcehrDisclosed = pcehrDisclosed;
            disclosureAudit.AuditInformation = auditInformation;

            // Create the disclosure audit data access object
            DisclosureAuditDl disclosureAuditDl = new DisclosureAuditDl(user);

            // Get the indicator object for the hospital, if it exists
            HealthProviderOrganisationPatient disclosureIndicator;
            // There is at most one indicator row per health provider organisation (looked up by
            // the hospital's HPI-O) and patient master. The Get result decides whether that row is
            // updated or inserted.
            if (patientAccess.HealthProviderOrganisationPatientDataAccess.Get(hospital.HpiO, patient.PatientMasterId.Value, out disclosureIndicator))
            {
                // Indicator exists, update it
                disclosureIndicator.PcehrDisclosed = pcehrDisclosed;

                // The audit row is inserted first. The && short-circuits, so if the audit insert
                // fails the indicator is left untouched. If the audit succeeds and the update
                // fails, the audit row is not undone by this method.
                if (disclosureAuditDl.Insert(disclosureAudit) && patientAccess.HealthProviderOrganisationPatientDataAccess.Update(disclosureIndicator))
                {
                    return new HipsResponse(HipsResponseIndicator.Success);
                }
                else
                {
                    return new HipsResponse(HipsResponseIndicator.DataErrorOccurred);
                }
            }
            else
            {
                // Indicator does not exist, create it
                disclosureIndicator.PatientMasterId = patient.PatientMasterId.Value;
                // The new indicator is keyed by the organisation id of the hospital, so every
                // hospital under the same organisation shares one disclosure indicator.
                disclosureIndicator.HealthProviderOrganisationId = hospital.HealthProviderOrganisationId;
                disclosureIndicator.PcehrDisclosed = pcehrDisclosed;

                // The same ordering applies as in the update branch: the audit row is written
                // before the new indicator, and an audit failure skips the indicator insert.
                if (disclosureAuditDl.Insert(disclosureAudit) && patientAccess.HealthProviderOrganisationPatientDataAccess.Insert(disclosureIndicator))
                {
                    return new HipsResponse(HipsResponseIndicator.Success);
                }
                else
                {
                    return new HipsResponse(HipsResponseIndicator.DataErrorOccurred);
                }
            }
        }
    }
}
