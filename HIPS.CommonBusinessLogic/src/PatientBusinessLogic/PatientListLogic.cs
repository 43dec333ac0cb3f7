using System;
using System.Collections.Generic;
using System.Linq;
using HIPS.CommonBusinessLogic;
using HIPS.CommonBusinessLogic.Singleton;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.PatientBusinessLogic
{
    /// <summary>
    /// Lists the patients in a hospital and their episodes, and gives the details of an episode
    /// and of a patient's PCEHR disclosure.
    /// </summary>
    public class PatientListLogic
    {
        /// <summary>
        /// Lists the patients in a hospital: those with a visit not discharged, or discharged in
        /// the last days given; with or without an advertised PCEHR, or both. Whether a patient is
        /// new to the hospital, when the previous episode was, and when a shared health summary
        /// was last uploaded, are given only when asked for.
        /// </summary>
        /// <param name="user">The user the list is made for.</param>
        /// <param name="hospitalCodeSystem">The code system of the hospital's code.</param>
        /// <param name="hospitalCode">The hospital's code.</param>
        /// <param name="withPcehr">True for the patients with an advertised PCEHR only, false for
        /// those without one only, null for both.</param>
        /// <param name="daysDischarged">The number of days back to list discharged patients for.</param>
        /// <param name="patientList">The patients; null when the hospital is not known.</param>
        /// <param name="flagNewPatients">True to give whether each patient is new to the hospital.</param>
        /// <param name="flagPreviousEpisode">True to give when each patient's previous episode was admitted.</param>
        /// <param name="flagLastSharedHealthSummaryUpload">True to give when a shared health summary was last uploaded.</param>
        /// <returns>Success; InvalidHospital when the hospital is not known.</returns>
        public HipsResponse ListPatientsInHospital(UserDetails user, string hospitalCodeSystem, string hospitalCode, bool? withPcehr, int daysDischarged, out List<PatientInHospital> patientList, bool flagNewPatients, bool flagPreviousEpisode, bool flagLastSharedHealthSummaryUpload)
        {
            patientList = null;
            Hospital hospital;
            HipsResponse response = FindHospital(hospitalCodeSystem, hospitalCode, out hospital);
            if (response.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            patientList = new PatientListDl(user)
                .ListPatientsInHospital(hospitalCodeSystem, hospital.HospitalId.Value, null, DateTime.Now.AddDays(-daysDischarged), null, false)
                .Where(p => !withPcehr.HasValue || (p.PcehrAdvertised == true) == withPcehr.Value)
                .ToList();
            foreach (PatientInHospital patient in patientList)
            {
                patient.IsNewPatient = flagNewPatients ? patient.IsNewPatient : null;
                patient.PreviousEpisode = flagPreviousEpisode ? patient.PreviousEpisode : null;
                patient.PreviousSharedHealthSummaryUpload = flagLastSharedHealthSummaryUpload ? patient.PreviousSharedHealthSummaryUpload : null;
            }

            return response;
        }

        /// <summary>
        /// Lists the episodes of a patient in the hospital of the patient identifier that are not
        /// cancelled: those not discharged, and those discharged in the last days given;
        /// optionally with the documents uploaded for each (of one document type, when given).
        /// </summary>
        /// <param name="user">The user the list is made for.</param>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="daysDischarged">The number of days back to list discharged episodes for.</param>
        /// <param name="episodeList">The episodes; null when the hospital or the patient is not found.</param>
        /// <param name="includeDocuments">True to give the documents uploaded for each episode.</param>
        /// <param name="documentTypeCode">The code of the type of the documents to give; null for every type.</param>
        /// <returns>Success, or the failure of finding the hospital or the patient.</returns>
        public HipsResponse ListPatientEpisodesInHospital(UserDetails user, PatientIdentifierBase patientIdentifier, int daysDischarged, out List<PatientInHospitalEpisode> episodeList, bool includeDocuments, string documentTypeCode)
        {
            episodeList = null;
            PatientAccess patientAccess = new PatientAccess(user);
            HospitalPatient hospitalPatient;
            PatientMaster patientMaster;
            HipsResponse response = FindPatient(patientAccess, patientIdentifier, out hospitalPatient, out patientMaster);
            if (response.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            episodeList = new PatientListDl(user).ListPatientEpisodes(hospitalPatient.PatientId.Value, DateTime.Now.AddDays(-daysDischarged));
            if (includeDocuments)
            {
                List<LocalClinicalDocumentMetaData> documents;
                response = patientAccess.DocumentDataAccess.ListLocalUploadedDocuments(hospitalPatient.PatientId.Value, out documents, null, documentTypeCode);
                foreach (PatientInHospitalEpisode episode in episodeList)
                {
                    episode.LocalClinicalDocumentMetaData = documents == null ? new List<LocalClinicalDocumentMetaData>() : documents.Where(d => d.EpisodeId == episode.EpisodeId).ToList();
                }
            }

            return response;
        }

        /// <summary>
        /// Gets an episode of a patient in the hospital of the patient identifier, by its visit
        /// number, with the details of the patient.
        /// </summary>
        /// <param name="user">The user the details are given for.</param>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="sourceSystemEpisodeId">The visit number.</param>
        /// <param name="episodeDetails">The episode and patient; null when not found.</param>
        /// <returns>Success; EpisodeNotFound; DataErrorOccurred when the data store could not be
        /// read; or the failure of finding the hospital or the patient.</returns>
        public HipsResponse GetEpisodeDetails(UserDetails user, PatientIdentifierBase patientIdentifier, string sourceSystemEpisodeId, out EpisodePatientExtendedDetails episodeDetails)
        {
            episodeDetails = null;
            PatientAccess patientAccess = new PatientAccess(user);
            HospitalPatient hospitalPatient;
            PatientMaster patientMaster;
            HipsResponse response = FindPatient(patientAccess, patientIdentifier, out hospitalPatient, out patientMaster);
            if (response.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            if (!new PatientListDl(user).GetEpisodePatientExtendedDetails(hospitalPatient.PatientId.Value, sourceSystemEpisodeId, out episodeDetails))
            {
                return new HipsResponse(HipsResponseIndicator.DataErrorOccurred, "The episode could not be read.");
            }

            if (episodeDetails == null)
            {
                return new HipsResponse(HipsResponseIndicator.EpisodeNotFound, string.Format("{0} has no episode with the visit number {1}.", patientIdentifier, sourceSystemEpisodeId));
            }

            return response;
        }

        /// <summary>
        /// Gets a patient in the hospital of the patient identifier, with the latest audit
        /// information of the disclosure of the patient's PCEHR to the hospital's organisation.
        /// </summary>
        /// <param name="user">The user the details are given for.</param>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="patientDisclosureDetails">The patient and the audit information; null when
        /// the patient is not found.</param>
        /// <returns>Success, or the failure of finding the hospital or the patient.</returns>
        public HipsResponse GetPatientDisclosureDetails(UserDetails user, PatientIdentifierBase patientIdentifier, out PatientDisclosureDetails patientDisclosureDetails)
        {
            patientDisclosureDetails = null;
            PatientAccess patientAccess = new PatientAccess(user);
            Hospital hospital;
            HipsResponse response = patientAccess.GetHospital(patientIdentifier, out hospital);
            if (response.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            HospitalPatient hospitalPatient;
            PatientMaster patientMaster;
            response = patientAccess.GetPatient(patientIdentifier, hospital, out hospitalPatient, out patientMaster, false);
            if (response.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            PatientInHospital patient = new PatientListDl(user)
                .ListPatientsInHospital(patientIdentifier.HospitalCodeSystem, hospital.HospitalId.Value, hospitalPatient.PatientId, null, null, false)
                .FirstOrDefault();
            DisclosureAudit audit = new DisclosureAuditDl(user).GetLatest(hospital.HealthProviderOrganisationId, patientMaster.PatientMasterId.Value);
            patientDisclosureDetails = new PatientDisclosureDetails
            {
                PatientInHospital = patient ?? new PatientInHospital(),
                DisclosureAuditInformation = audit == null ? null : audit.AuditInformation
            };
            return response;
        }

        /// <summary>
        /// Lists the patients admitted to a hospital: those with a visit not discharged (an
        /// outpatient or emergency visit only when it started in the last days after service
        /// given), or discharged in the last days given; with or without an IHI and an advertised
        /// PCEHR, or both; optionally leaving out the patients of the Medicare card numbers
        /// excluded from the lists.
        /// </summary>
        /// <param name="hospitalCodeSystem">The code system of the hospital's code.</param>
        /// <param name="hospitalCode">The hospital's code.</param>
        /// <param name="withIhi">True for the patients with an IHI only, false for those without
        /// one only, null for both.</param>
        /// <param name="withPcehr">True for the patients with an advertised PCEHR only, false for
        /// those without one only, null for both.</param>
        /// <param name="excludeMedicareExclusions">True to leave out the patients whose Medicare
        /// card number is excluded from the lists.</param>
        /// <param name="daysDischarged">The number of days back to list discharged patients for.</param>
        /// <param name="daysAfterService">The number of days back to list outpatient and
        /// emergency visits that are not discharged for.</param>
        /// <param name="user">The user the list is made for.</param>
        /// <param name="patientList">The patients; null when the hospital is not known.</param>
        /// <returns>Success; InvalidHospital when the hospital is not known.</returns>
        public HipsResponse ListAdmittedPatients(string hospitalCodeSystem, string hospitalCode, bool? withIhi, bool? withPcehr, bool excludeMedicareExclusions, int daysDischarged, int daysAfterService, UserDetails user, out List<PatientInHospital> patientList)
        {
            patientList = null;
            Hospital hospital;
            HipsResponse response = FindHospital(hospitalCodeSystem, hospitalCode, out hospital);
            if (response.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            patientList = new PatientListDl(user)
                .ListPatientsInHospital(hospitalCodeSystem, hospital.HospitalId.Value, null, DateTime.Now.AddDays(-daysDischarged), DateTime.Now.AddDays(-daysAfterService), excludeMedicareExclusions)
                .Where(p => !withIhi.HasValue || !string.IsNullOrEmpty(p.Ihi) == withIhi.Value)
                .Where(p => !withPcehr.HasValue || (p.PcehrAdvertised == true) == withPcehr.Value)
                .ToList();
            return response;
        }

        /// <summary>
        /// Finds the hospital with a code in a code system.
        /// </summary>
        private static HipsResponse FindHospital(string hospitalCodeSystem, string hospitalCode, out Hospital hospital)
        {
            hospital = HospitalSingleton.Value.Find(hospitalCode, hospitalCodeSystem);
            if (hospital == null)
            {
                return new HipsResponse(HipsResponseIndicator.InvalidHospital, string.Format("No hospital has the code {0} in the code system {1}.", hospitalCode, hospitalCodeSystem));
            }

            return new HipsResponse(HipsResponseIndicator.Success);
        }

        /// <summary>
        /// Finds the hospital and the patient of a patient identifier.
        /// </summary>
        private static HipsResponse FindPatient(PatientAccess patientAccess, PatientIdentifierBase patientIdentifier, out HospitalPatient hospitalPatient, out PatientMaster patientMaster)
        {
            hospitalPatient = null;
            patientMaster = null;
            Hospital hospital;
            HipsResponse response = patientAccess.GetHospital(patientIdentifier, out hospital);
            if (response.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            return patientAccess.GetPatient(patientIdentifier, hospital, out hospitalPatient, out patientMaster, false);
        }
    }
}
