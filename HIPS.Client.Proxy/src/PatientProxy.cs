/*
 * Each method passes its arguments unchanged, in the same order, to the matching operation on the
 * channel of ClientBase and returns that operation's result, adding no checks, defaults or state
 * of its own.
 */
using System.ServiceModel;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.PatientSchemas;
using HIPS.PatientSchemas.Messages;
using HIPS.ServiceContracts.ServiceInterfaces;

namespace HIPS.Client.Proxy
{
    /// <summary>
    /// Thin proxy over the HIPS patient service contract (version 1); the outcome of each call comes
    /// back in the HipsResponse of the result.
    /// </summary>
    public class PatientProxy : ClientBase<IPatientService>
    {
        /// <summary>
        /// The name must match an endpoint element in the client configuration, or construction
        /// throws.
        /// </summary>
        public PatientProxy(string endpointName) : base(endpointName)
        {
        }

        /// <summary>
        /// The proxy applies no defaults, so the service alone decides what a null withPcehr or a
        /// given daysDischarged means.
        /// </summary>
        public PatientListResponse ListPatientsInHospital(UserDetails user, string hospitalCodeSystem, string hospitalCode, bool? withPcehr, int daysDischarged)
        {
            return Channel.ListPatientsInHospital(user, hospitalCodeSystem, hospitalCode, withPcehr, daysDischarged);
        }

        public PatientEpisodeListResponse ListPatientEpisodesInHospital(UserDetails user, PatientIdentifierBase patientIdentifier, int daysDischarged)
        {
            return Channel.ListPatientEpisodesInHospital(user, patientIdentifier, daysDischarged);
        }

        /// <summary>
        /// The episode is picked by the source system's episode id together with the patient
        /// identifier; both reach the service as given.
        /// </summary>
        public EpisodePatientDetailsResponse GetEpisodeDetails(UserDetails user, string sourceSystemEpisodeId, PatientIdentifierBase patientIdentifier)
        {
            return Channel.GetEpisodeDetails(user, sourceSystemEpisodeId, patientIdentifier);
        }

        /// <summary>
        /// The proxy caches nothing, so each call is a fresh round trip to the service.
        /// </summary>
        public PatientDisclosureDetailsResponse GetPatientDisclosureDetails(UserDetails user, PatientIdentifierBase patientIdentifier)
        {
            return Channel.GetPatientDisclosureDetails(user, patientIdentifier);
        }

        /// <summary>
        /// Unlike the other calls here, the user comes last. The two int day counts sit side by
        /// side, so swapping them still compiles but sends the wrong values.
        /// </summary>
        public AdmittedPatientListResponse ListAdmittedPatients(string hospitalCodeSystem, string hospitalCode, bool? withIhi, bool? withPcehr, bool excludeMedicareExclusions, int daysDischarged, int daysAfterService, UserDetails user)
        {
            return Channel.ListAdmittedPatients(hospitalCodeSystem, hospitalCode, withIhi, withPcehr, excludeMedicareExclusions, daysDischarged, daysAfterService, user);
        }
    }
}
