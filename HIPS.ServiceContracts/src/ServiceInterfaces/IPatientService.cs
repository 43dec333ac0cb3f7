using System.ServiceModel;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.PatientSchemas;
using HIPS.PatientSchemas.Messages;
using HIPS.ServiceContracts.Common;
using WCFExtras.Wsdl.Documentation;

namespace HIPS.ServiceContracts.ServiceInterfaces
{
    /// <summary>
    /// Contract for the HIPS patient service operations that take and return the HIPS schemas
    /// (version 1): the patients, episodes and disclosures held for a hospital. Errors come back in
    /// the HipsResponse of the result rather than as faults.
    /// </summary>
    [XmlComments]
    [ServiceContract(Namespace = Constants.ServiceContracts.Namespace)]
    public interface IPatientService
    {
        /// <summary>
        /// List the patients in a hospital, or discharged from it recently.
        /// </summary>
        /// <param name="user">The user making the request.</param>
        /// <param name="hospitalCodeSystem">The code system of the hospital code.</param>
        /// <param name="hospitalCode">The hospital code.</param>
        /// <param name="withPcehr">True for the patients with a PCEHR only, false for those without, null for all.</param>
        /// <param name="daysDischarged">The number of days after discharge a patient is still listed.</param>
        /// <returns>The patients and the outcome.</returns>
        [OperationContract]
        PatientListResponse ListPatientsInHospital(UserDetails user, string hospitalCodeSystem, string hospitalCode, bool? withPcehr, int daysDischarged);

        /// <summary>
        /// List the episodes of a patient in a hospital.
        /// </summary>
        /// <param name="user">The user making the request.</param>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <param name="daysDischarged">The number of days after discharge an episode is still listed.</param>
        /// <returns>The episodes and the outcome.</returns>
        [OperationContract]
        PatientEpisodeListResponse ListPatientEpisodesInHospital(UserDetails user, PatientIdentifierBase patientIdentifier, int daysDischarged);

        /// <summary>
        /// Get the details of an episode and its patient.
        /// </summary>
        /// <param name="user">The user making the request.</param>
        /// <param name="sourceSystemEpisodeId">The source system's identifier of the episode.</param>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <returns>The episode and patient details and the outcome.</returns>
        [OperationContract]
        EpisodePatientDetailsResponse GetEpisodeDetails(UserDetails user, string sourceSystemEpisodeId, PatientIdentifierBase patientIdentifier);

        /// <summary>
        /// Get whether the patient disclosed a PCEHR to the hospital, with the patient's details.
        /// </summary>
        /// <param name="user">The user making the request.</param>
        /// <param name="patientIdentifier">The patient at a hospital.</param>
        /// <returns>The disclosure details and the outcome.</returns>
        [OperationContract]
        PatientDisclosureDetailsResponse GetPatientDisclosureDetails(UserDetails user, PatientIdentifierBase patientIdentifier);

        /// <summary>
        /// List the patients admitted to a hospital, or discharged from it or seen there recently.
        /// </summary>
        /// <param name="hospitalCodeSystem">The code system of the hospital code.</param>
        /// <param name="hospitalCode">The hospital code.</param>
        /// <param name="withIhi">True for the patients with a valid IHI only, false for those without, null for all.</param>
        /// <param name="withPcehr">True for the patients with a PCEHR only, false for those without, null for all.</param>
        /// <param name="excludeMedicareExclusions">Whether to leave out the patients whose Medicare number is excluded.</param>
        /// <param name="daysDischarged">The number of days after discharge a patient is still listed.</param>
        /// <param name="daysAfterService">The number of days after a service a patient is still listed.</param>
        /// <param name="user">The user making the request.</param>
        /// <returns>The patients and the outcome.</returns>
        [OperationContract]
        AdmittedPatientListResponse ListAdmittedPatients(string hospitalCodeSystem, string hospitalCode, bool? withIhi, bool? withPcehr, bool excludeMedicareExclusions, int daysDischarged, int daysAfterService, UserDetails user);
    }
}
