/*
 * Exposes patient operations over WCF: each method builds a fresh business-logic object per call,
 * passes the caller's values to it and maps the outcome back into a response contract with
 * ObjectMapper. The first-version methods put the logic's HipsResponse straight into the response.
 * The V2 methods validate the request, turn the HipsResponse into a Success or Fail status plus
 * its non-empty texts as messages, and convert any exception into a mapped FaultException.
 * RegisterPatient finds or creates the patient, then either runs the HI service steps or, when
 * that service is bypassed, updates demographics, and finally checks for a PCEHR when an IHI was
 * supplied.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using HIPS.AppServer.ServiceHost.Mapping;
using HIPS.CommonBusinessLogic.HL7;
using HIPS.PatientSchemas;
using HIPS.PatientSchemas.Messages;
using HIPS.PcehrDataStore.Schemas;
using HIPS.ServiceContracts.Common.Message;
using HIPS.ServiceContracts.Patient;
using HIPS.ServiceContracts.Patient.Message;
using HIPS.Configuration;
using HIPS.ServiceContracts.ServiceInterfaces;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.CommonBusinessLogic.Ihi;
using HIPS.CommonSchemas;
using HIPS.PatientBusinessLogic;
using HIPS.CommonBusinessLogic.Pcehr;
using HIPS.CommonBusinessLogic;
using HIPS.CommonBusinessLogic.Document;
using HIPS.PcehrSchemas;
using System.ServiceModel;

namespace HIPS.AppServer.ServiceHost
{
    /// <summary>
    /// The class implements both contracts. The overloads of ListPatientEpisodesInHospital and
    /// ListPatientsInHospital are told apart by parameter list: the V2 ones take a single request
    /// object.
    /// </summary>
    public class PatientService : BaseService, IPatientService, IPatientServiceV2
    {
        #region IPatientService Members

        public PatientListResponse ListPatientsInHospital(CommonSchemas.UserDetails user, string hospitalCodeSystem, string hospitalCode, bool? withPcehr, int daysDischarged)
        {
            List<PcehrDataStore.Schemas.PatientInHospital> patientList;
            var logic = new PatientListLogic();
            // The three trailing false values sit where the V2 overload passes FlagNewPatients,
            // FlagPreviousEpisode and FlagLastSharedHealthSummaryUpload, so this version never
            // sets those flags.
            var result = logic.ListPatientsInHospital(
                user, hospitalCodeSystem, hospitalCode, withPcehr, daysDischarged, out patientList
                , false, false, false);
            var returnValue = new PatientListResponse { HipsResponse = result };

            // When the logic leaves the list null, PatientInHospitalList stays null and the caller
            // has only HipsResponse to go on.
            if (patientList != null)
            {
                returnValue.PatientInHospitalList = ObjectMapper.Map<List<PatientSchemas.PatientInHospital>>(patientList);
            }
            return returnValue;
        }

        public PatientEpisodeListResponse ListPatientEpisodesInHospital(CommonSchemas.UserDetails user, CommonSchemas.PatientIdentifier.PatientIdentifierBase patientIdentifier, int daysDischarged)
        {
            List<PatientInHospitalEpisode> episodeList;
            var logic = new PatientListLogic();
            // The false and null values sit where the V2 overload passes IncludeDocuments and
            // DocumentTypeCode, so no documents are requested and no document type is given.
            var result = logic.ListPatientEpisodesInHospital(
                user, patientIdentifier, daysDischarged, out episodeList
                , false, null);
            var returnValue = new PatientEpisodeListResponse { HipsResponse = result };
            if (episodeList != null)
            {
                returnValue.PatientEpisodes = ObjectMapper.Map<List<PatientSchemas.PatientEpisode>>(episodeList);
            }

            return returnValue;
        }
        
        public EpisodePatientDetailsResponse GetEpisodeDetails(CommonSchemas.UserDetails user,string sourceSystemEpisodeId, CommonSchemas.PatientIdentifier.PatientIdentifierBase patientIdentifier)
        {
            EpisodePatientExtendedDetails episodeList;
            var logic = new PatientListLogic();
            var result = logic.GetEpisodeDetails(user, patientIdentifier, sourceSystemEpisodeId, out episodeList);
            var returnValue = new EpisodePatientDetailsResponse();
           
            // Details are mapped only when the list is present and the status is Success;
            // otherwise an empty response is returned. The mapping replaces returnValue entirely,
            // so the HipsResponse assignment must stay after it or the status would be lost.
            if (episodeList != null && result.Status == CommonSchemas.HipsResponseIndicator.Success)
            {
                returnValue = ObjectMapper.Map<PatientSchemas.EpisodePatientDetailsResponse>(episodeList);
            }
            returnValue.HipsResponse = result;
            return returnValue;
        }

        public PatientDisclosureDetailsResponse GetPatientDisclosureDetails(CommonSchemas.UserDetails user, CommonSchemas.PatientIdentifier.PatientIdentifierBase patientIdentifier)
        {
            PatientDisclosureDetails patientDisclosureDetails;
            var logic = new PatientListLogic();
            var result = logic.GetPatientDisclosureDetails(user, patientIdentifier, out patientDisclosureDetails);
            var returnValue = new PatientDisclosureDetailsResponse();

            // Mapping depends on a non-null MRN rather than on the result status, so data can be
            // mapped whatever status the logic reports.
            if (patientDisclosureDetails != null && patientDisclosureDetails.PatientInHospital.Mrn != null)
            {
                returnValue = ObjectMapper.Map<PatientSchemas.PatientDisclosureDetailsResponse>(patientDisclosureDetails);
            }

            returnValue.HipsResponse = result;
            return returnValue;
        }

        public AdmittedPatientListResponse ListAdmittedPatients(string hospitalCodeSystem, string hospitalCode,
            bool? withIhi, bool? withPcehr, bool excludeMedicareExclusions, int daysDischarged, int daysAfterService, CommonSchemas.UserDetails user)
        {
            List<PcehrDataStore.Schemas.PatientInHospital> patientList;
            var logic = new PatientListLogic();
            var result = logic.ListAdmittedPatients(hospitalCodeSystem, hospitalCode, withIhi, withPcehr,
                excludeMedicareExclusions, daysDischarged, daysAfterService, user, out patientList);
            var returnValue = new AdmittedPatientListResponse { HipsResponse = result };

            // The same null rule as ListPatientsInHospital: a null list leaves AdmittedPatientList
            // null beside the HipsResponse.
            if (patientList != null)
                returnValue.AdmittedPatientList = ObjectMapper.Map<List<PatientSchemas.AdmittedPatient>>(patientList);

            return returnValue;
        }

        #endregion

        #region IPatientServiceV2 Members

        public ListPatientEpisodesInHospitalResponse ListPatientEpisodesInHospital(ListPatientEpisodesInHospitalRequest request)
        {
            // Validation runs outside the try, so anything it throws bypasses the catch and is not
            // converted into a ServiceOperationFault.
            ValidateRequest(request);
            try
            {
                var user = ObjectMapper.Map<UserDetails>(request.User);
                var patientIdentifier = ObjectMapper.Map<PatientIdentifierBase>(request.PatientIdentifier);
                List<PatientInHospitalEpisode> episodeList;
                var logic = new PatientListLogic();
                var result = logic.ListPatientEpisodesInHospital(user, patientIdentifier,
                    request.DaysDischarged, out episodeList, request.IncludeDocuments, request.DocumentTypeCode);

                // Up to three texts come from the HipsResponse. Null or empty ones are dropped
                // before mapping: an error message with a blank description and blank details, for
                // example, yields a single Message.
                var returnMessages = new List<string>
                {
                    result.HipsErrorMessage,
                    result.ResponseCodeDescription,
                    result.ResponseCodeDetails
                };

                // Unlike the first-version overload, the episode list is mapped here without a
                // null check.
                var patientEpisodes = ObjectMapper.Map<List<ServiceContracts.Common.DTO.PatientEpisode>>(episodeList);
                var messages = ObjectMapper.Map<List<ServiceContracts.Common.DTO.Message>>(returnMessages.Where(message => !string.IsNullOrEmpty(message)));
                var status = result.Status == CommonSchemas.HipsResponseIndicator.Success
                    ? ServiceContracts.Common.ResponseStatus.Success
                    : ServiceContracts.Common.ResponseStatus.Fail;

                return new ListPatientEpisodesInHospitalResponse
                {
                    Status = status,
                    Data = patientEpisodes,
                    Messages = messages
                };
            }
            catch (Exception ex)
            {
                // Every exception from mapping or logic leaves as a FaultException carrying a
                // ServiceOperationFault, so clients receive a typed fault contract.
                throw ObjectMapper.Map<FaultException<ServiceContracts.Common.Fault.ServiceOperationFault>>(ex);
            }
        }

        public RegisterPatientResponse RegisterPatient(RegisterPatientRequest request)
        {
            ValidateRequest(request);
            try
            {
                var user = ObjectMapper.Map<UserDetails>(request.User);
                var mrn = ObjectMapper.Map<Mrn>(request.Mrn);
                var demographic = ObjectMapper.Map<Demographic>(request.Demographics);
                var ihiRequest = ObjectMapper.Map<ValidatedIhi>(request.IHI);

                PatientMaster patient = null;
                Hospital hospital = null;
                HospitalPatient hospitalPatient = null;
                PatientMaster originalPatient = null;
                // These two flags from the loader decide which HI service steps run below.
                bool existingPatient = false;
                bool updatePatientIHI = false;

                var loader = new PatientLoader(user);
                // The first argument is passed as null. The call fills all six outs, including
                // whether the patient already existed and whether its IHI should be revalidated.
                loader.FindOrCreatePatient(null, mrn, demographic, ihiRequest,
                    out patient, out hospital, out hospitalPatient, out originalPatient, out existingPatient, out updatePatientIHI);

                // With the HI service enabled, a new patient goes to
                // PatientRegistration.RegisterPatient. An existing patient is revalidated only
                // when the loader set updatePatientIHI. An existing patient without that flag gets
                // neither call.
                if (!Settings.Instance.BypassHIService)
                {
                    if (!existingPatient)
                    {
                        originalPatient = patient;

                        var ihiRegistration = new PatientRegistration();
                        ihiRegistration.RegisterPatient(patient, hospital, user, true);
                    }

                    if (existingPatient && updatePatientIHI)
                    {
                        var ihiValidation = new PatientIhiValidation();
                        ihiValidation.RevalidateIhi(patient, hospital, user);
                    }
                }
                else
                {
                    var updateLogic = new PatientDemographicUpdate();
                    // A new patient (the loader gives no original) is compared against itself, as
                    // in the service branch.
                    updateLogic.UpdatePatient(originalPatient ?? patient, patient, hospital, user);
                }

                // The PCEHR existence check runs only when the request carried a non-empty IHI.
                // Its HipsResponse then sets the status and messages, so the response can report
                // Fail even though registration itself threw nothing.
                if (ihiRequest != null && !String.IsNullOrEmpty(ihiRequest.Ihi))
                {
                    var checkResult = new DoesPcehrExist().PcehrExists(mrn, hospital, patient, user);

                    var returnMessages = new List<string>
                    {
                        checkResult.HipsResponse.HipsErrorMessage,
                        checkResult.HipsResponse.ResponseCodeDescription,
                        checkResult.HipsResponse.ResponseCodeDetails
                    };

                    var messages = ObjectMapper.Map<List<ServiceContracts.Common.DTO.Message>>(returnMessages.Where(message => !string.IsNullOrEmpty(message)));
                    var status = checkResult.HipsResponse.Status == CommonSchemas.HipsResponseIndicator.Success
                        ? ServiceContracts.Common.ResponseStatus.Success
                        : ServiceContracts.Common.ResponseStatus.Fail;

                    return new RegisterPatientResponse
                    {
                        Status = status,
                        Messages = messages
                    };
                }

                // Without an IHI, reaching this point means no step threw, so Success is returned
                // with no messages.
                return new RegisterPatientResponse { Status = ServiceContracts.Common.ResponseStatus.Success };
            }
            catch (Exception ex)
            {
                throw ObjectMapper.Map<FaultException<ServiceContracts.Common.Fault.ServiceOperationFault>>(ex);
            }
        }

         public PatientListResponseV2 ListPatientsInHospital(PatientListRequestV2 request)
        {
            ValidateRequest(request);
            try
            {
                var user = ObjectMapper.Map<UserDetails>(request.User);
                List<PcehrDataStore.Schemas.PatientInHospital> patientList;

                var logic = new PatientListLogic();
                // The logic result decides the status, as in the other operations.
                var result = logic.ListPatientsInHospital(user, request.HospitalCodeSystem, request.HospitalCode,
                request.WithPcehr, request.DaysDischarged, out patientList, request.FlagNewPatients,
                request.FlagPreviousEpisode, request.FlagLastSharedHealthSummaryUpload);

                // Unlike the other V2 operations, no Messages are built from the HipsResponse, so
                // a Fail status arrives without any explanatory text.
                var returnValue = new PatientListResponseV2
                {
                    Status = result.Status == CommonSchemas.HipsResponseIndicator.Success
                        ? ServiceContracts.Common.ResponseStatus.Success
                        : ServiceContracts.Common.ResponseStatus.Fail,
                };

                // A null list leaves Data null, keeping the first-version null rule.
                if (patientList != null)
                    returnValue.Data = ObjectMapper.Map<List<ServiceContracts.Common.DTO.PatientInHospitalV2>>(patientList);

                return returnValue;
            }
            catch (Exception ex)
            {
                throw ObjectMapper.Map<FaultException<ServiceContracts.Common.Fault.ServiceOperationFault>>(ex);
            }
        }

        #endregion
    }
}
