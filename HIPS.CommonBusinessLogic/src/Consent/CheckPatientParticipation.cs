using System;
using System.Collections.Generic;
using System.Linq;
using HIPS.Common.DataStore.DataAccess;
using HIPS.CommonBusinessLogic.Ihi;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.PcehrDataStore.Schemas;
using HIPS.ConsentSchemas;
using HIPS.CommonSchemas.Exceptions;
using HIPS.Base.Schemas.Enumerators;
using HIPS.Base.Schemas;

namespace HIPS.CommonBusinessLogic.Consent
{
    /// <summary>
    /// CheckPatientParticipation Public Service Class encapsulates patient participation queries
    /// </summary>
    public class CheckPatientParticipation
    {
        /// <summary>
        /// Finds the Hospital identified by the patientIdentifier passed in.
        /// If available the patient belonging to the Hospital identified in the
        /// patientIdentifier will be found in the database.
        /// If a PatientMasterId is passed this is used otherwise a lookup is done
        /// using the RegisteredIhi (if present)
        /// If no IHI is present or the PatientMasterId value does not identify a valid
        /// PcEHR, the HMI is used to lookup the patient id.
        /// </summary>
        /// <param name="patientIdentifier">A base patient identifier</param>
        /// <param name="user">The user authentication details</param>
        /// <returns>The patient participation status identified by the patientIdentifier</returns>
        public PatientParticipationResponse GetPatientParticipationStatus(PatientIdentifierBase patientIdentifier, UserDetails user)
        {
            // Each call builds its own PatientAccess for the given user. GetHospital must succeed
            // before any patient lookup, because GetPatient needs the resolved hospital.
            PatientAccess patientAccess = new PatientAccess(user);
            PatientParticipationResponse response = new PatientParticipationResponse();
            Hospital hospital;
            response.Response = patientAccess.GetHospital(patientIdentifier, out hospital);

            if (response.Response.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            HospitalPatient hospitalPatient;
            PatientMaster patientMaster;

            response.Response = patientAccess.GetPatient(patientIdentifier, hospital, out hospitalPatient, out patientMaster);

            // IsNotNew and PatientRecordIsArchived still produce a status. An archived patient is
            // reported here, while RefreshPatientParticipationStatus rejects it.
            if (response.Response.Status != HipsResponseIndicator.Success &&
                response.Response.Status != HipsResponseIndicator.IsNotNew &&
                response.Response.Status != HipsResponseIndicator.PatientRecordIsArchived)
            {
                return response;
            }

            // The list always has exactly one entry. That entry is null when the patient master
            // lookup inside the helper fails, and the Response still carries the GetPatient
            // status.
            response.PatientParticipationList = new PatientParticipationStatus[] { GetPatientParticipationStatus(hospital, hospitalPatient, patientIdentifier.HospitalCode, patientIdentifier.HospitalCodeSystem, user) };

            return response;
        }

        /// <summary>
        /// Returns a list of all Patients whose Participation Status has changed
        /// since the given time
        /// </summary>
        /// <param name="since">The time since the last call to this operation</param>
        /// <param name="hospitalCodeSystem">The HospitalCodeSystem value<see cref="HospitalCodeSystem"/></param>
        /// <param name="user">The user authentication details</param>
        /// <returns>A list of Patient Participation Status values</returns>
        public PatientParticipationResponse GetRecentPatientParticipationStatus(DateTime since, string hospitalCodeSystem, UserDetails user)
        {
            PatientAccess patientAccess = new PatientAccess(user);

            PatientParticipationResponse response = new PatientParticipationResponse();
            List<PatientParticipationStatus> retVal = new List<PatientParticipationStatus>();

            // The result is Success even when nothing has changed since the given time. In that
            // case the list is empty rather than null.
            response.Response = new HipsResponse(HipsResponseIndicator.Success, null);            
            List<HealthProviderOrganisationPatient> hopList = patientAccess.HealthProviderOrganisationPatientDataAccess.GetAll(since);

            foreach (HealthProviderOrganisationPatient hop in hopList)
            {
                // One changed organisation-patient row can produce several statuses, one for each
                // active hospital patient record of that patient master.
                var hospitalPatients = patientAccess.HospitalPatientDataAccess.GetAllActive(hop.PatientMasterId.Value);
                foreach (var hospitalPatient in hospitalPatients)
                {
                    // Hospitals is searched in memory by id. If no hospital matches,
                    // FirstOrDefault gives null and GetCode would then throw.
                    Hospital hospital = patientAccess.Hospitals.Where(a => a.HospitalId == hospitalPatient.HospitalId).FirstOrDefault();

                    string hosCode = hospital.GetCode(hospitalCodeSystem);
                    // Hospitals with no code in the requested code system are skipped. Their
                    // patients therefore do not appear in the result.
                    if (hosCode != null)
                    {
                        PatientParticipationStatus p = GetPatientParticipationStatus(
                            hospital, 
                            hospitalPatient, 
                            hosCode, 
                            hospitalCodeSystem, 
                            user);

                        // The helper can return null when the patient master lookup fails, so the
                        // list may hold null entries.
                        retVal.Add(p); 
                    }
                }
            } //end of hop loop

            string action = LogMessages.InfoPatientParticipation;
            // The count logged is the number of list entries, which can be higher than the number
            // of changed patients.
            string message = (String.Format(ExceptionMessages.InfoPatientParticipation, retVal.Count, since));
            EventLogger.WriteLog(action, new Exception(message), user, LogMessage.HIPS_MESSAGE_113);

            response.PatientParticipationList = retVal.ToArray(); ;

            return response;
        }

        /// <summary>
        /// Forces a refresh of the patient participation information, if required, with options
        /// to determine under which scenarios the refresh is performed.
        /// This call makes a remote call to the IHI and possibly the PCEHR and will incur delays
        /// due to these calls
        /// </summary>
        /// <param name="patientIdentifier">A base patient identifier</param>
        /// <param name="disclosureFacility">The disclosure facility details</param>
        /// <param name="forceRefresh">An option to determine when the refresh is performed</param>
        /// <param name="user">The user authentication details</param>
        /// <returns>The patient participation status</returns>
        public PatientParticipationStatus RefreshPatientParticipationStatus(PatientIdentifierBase patientIdentifier, HospitalIdentifier disclosureFacility, ForceRefreshOption forceRefresh, UserDetails user)
        {
            Hospital hospital = null;
            Hospital disclosureHospital = null;
            HospitalPatient hospitalPatient;
            PatientMaster patientMaster;
            PatientParticipationStatus patientParticipationStatus = new PatientParticipationStatus();
            PatientAccess patientAccess = new PatientAccess(user);
            HipsResponse response;
            HealthProviderOrganisationPatient hop, disclosureHop;

            // Only UnableToPopulateUser is thrown at once. Any other failure leaves hospital null,
            // and that is reported by the not-found check below.
            response = patientAccess.GetHospital(patientIdentifier, out hospital);

            if (response.Status == HipsResponseIndicator.UnableToPopulateUser)
            {
                throw new HipsResponseException(response);
            }

            // Participation can be read for one facility and disclosure checked for another. With
            // no disclosure facility code, the patient's own hospital serves as both.
            if (disclosureFacility != null && !String.IsNullOrEmpty(disclosureFacility.HospitalCode))
            {
                PatientMasterId patientIdentifierHospital = new PatientMasterId();
                patientIdentifierHospital.HospitalCode = disclosureFacility.HospitalCode;
                patientIdentifierHospital.HospitalCodeSystem = disclosureFacility.HospitalCodeSystem;
                // The response from this lookup is ignored. A failure only shows up as
                // disclosureHospital being null.
                patientAccess.GetHospital(patientIdentifierHospital, out disclosureHospital);
            }
            else
            {
                disclosureHospital = hospital;
            }

            if (hospital == null)
            {
                throw new ItemNotFoundException(ItemNotFoundException.ItemType.Hospital, patientIdentifier.HospitalCodeSystem, patientIdentifier.HospitalCode);
            }
            else if (disclosureHospital == null)
            {
                throw new ItemNotFoundException(ItemNotFoundException.ItemType.Hospital, disclosureFacility.HospitalCodeSystem, disclosureFacility.HospitalCode);
            }


            // The user is validated against the disclosure hospital, not the patient's hospital.
            if (!User.PopulateAndValidateUser(disclosureHospital, user))
            {
                throw new InvalidUserException("User is not valid");
            }

            response = patientAccess.GetPatient(patientIdentifier, hospital, out hospitalPatient, out patientMaster);

            if (response.Status == HipsResponseIndicator.PatientNotFound)
            {
                throw new ItemNotFoundException(ItemNotFoundException.ItemType.Patient, hospital.Description, patientIdentifier.ToString());
            }

            // Unlike the status query, this method does not accept an archived patient record.
            if(response.Status != HipsResponseIndicator.Success && response.Status != HipsResponseIndicator.IsNotNew)
            {
                throw new HipsResponseException(response);
            }

            if (patientMaster == null)
            {
                throw new ItemNotFoundException(ItemNotFoundException.ItemType.Patient, hospital.Description, patientIdentifier.ToString());
            }

            patientParticipationStatus.HospitalCode = patientIdentifier.HospitalCode;
            patientParticipationStatus.Mrn = hospitalPatient.Mrn;
            patientParticipationStatus.StatePatientId = patientMaster.StatePatientId;
            
            // Disclosure is read for the disclosure hospital's HPI-O and advertisement for the
            // patient's hospital's HPI-O. Both rows are dereferenced below without a null check.
            patientAccess.HealthProviderOrganisationPatientDataAccess.Get(disclosureHospital.HpiO, patientMaster.PatientMasterId.Value, out disclosureHop);
            patientAccess.HealthProviderOrganisationPatientDataAccess.Get(hospital.HpiO, patientMaster.PatientMasterId.Value, out hop);
            
            PatientIhiValidation patientIhiValidation = new PatientIhiValidation();
            // The IHI is revalidated against the disclosure hospital before any status is worked
            // out. Service faults are mapped to distinct exception types.
            IhiSchemas.Schemas.IhiSearchResponse ihiSearchResponse = patientIhiValidation.GetValidatedIhi(patientIdentifier, disclosureHospital, user, patientMaster);

            if (ihiSearchResponse.HipsResponse.Status == HipsResponseIndicator.IhiServiceException)
            {
                throw new HiServiceException(ihiSearchResponse.HipsResponse);
            }
            else if (ihiSearchResponse.HipsResponse.Status == HipsResponseIndicator.PcehrServiceException)
            {
                throw new PcehrServiceException(ihiSearchResponse.HipsResponse);
            }
            else if(ihiSearchResponse.HipsResponse.Status != HipsResponseIndicator.Success)
            {
                throw new HipsResponseException(ihiSearchResponse.HipsResponse);
            }


            HipsResponse localValidationResponse = new HipsResponse(HipsResponseIndicator.Success);

            patientAccess.ValidateLocalIhiInformation(patientMaster, localValidationResponse);

            // If local IHI information is invalid, the method returns early with an undetermined
            // status and no ValidatedIhi, whatever the refresh option.
            if (localValidationResponse.Status != HipsResponseIndicator.Success)
            {
                patientParticipationStatus.ParticipationStatus = ParticipationStatus.UnableToDetermineInitialParticipationStatus;
                return patientParticipationStatus;
            }

            // This assumes IhiLastValidated has a value once validation has succeeded. If it does
            // not, Value throws.
            patientParticipationStatus.ValidatedIhi = new ValidatedIhi(patientMaster.Ihi, (IhiStatus) patientMaster.IhiStatusId, (IhiRecordStatus) patientMaster.IhiRecordStatusId,
                patientMaster.IhiLastValidated.Value, patientMaster.RegisteredFamilyName, patientMaster.RegisteredGivenName, patientMaster.RegisteredDateOfBirth, (SexEnumerator) patientMaster.RegisteredSexId, patientIdentifier.HospitalCode, patientIdentifier.HospitalCodeSystem);
            patientParticipationStatus.ParticipationStatus = GetParticipationStatus(hop.PcehrAdvertised, disclosureHop.PcehrDisclosed);

            if (forceRefresh == ForceRefreshOption.Never)
                return patientParticipationStatus;

            // With PerformRefreshIfPreviouslyUnknown, a stored disclosed flag or a stored
            // advertised flag is enough to skip the remote check. Only patients with neither flag
            // go on to query the PCEHR.
            if (forceRefresh == ForceRefreshOption.PerformRefreshIfPreviouslyUnknown &&
                (disclosureHop.PcehrDisclosed || hop.PcehrAdvertised == true))
                return patientParticipationStatus;

            // The remote existence check needs an IHI. A patient without one is reported as not
            // found rather than as having no PCEHR.
            if (String.IsNullOrEmpty(patientMaster.Ihi))
            {
                throw new ItemNotFoundException(ItemNotFoundException.ItemType.Patient, hospital.Description, patientIdentifier.ToString());
            }

            Pcehr.DoesPcehrExist doesPcehrExist = new Pcehr.DoesPcehrExist();
            PcehrSchemas.DoesPcehrExistResponse pcehrResponse = doesPcehrExist.PcehrExists(patientIdentifier, hospital, patientMaster, user);

            if (pcehrResponse.HipsResponse.Status != HipsResponseIndicator.Success)
            {
                throw new PcehrServiceException(pcehrResponse.HipsResponse);
            }

            // The remote result replaces the stored advertised flag, but disclosure still comes
            // from the stored row.
            patientParticipationStatus.ParticipationStatus = GetParticipationStatus(pcehrResponse.PcehrExists, disclosureHop.PcehrDisclosed);

            return patientParticipationStatus;
        }

        /// <summary>
        /// Translates the underlying configuration flags into a Final Participation Status enumerat
        /// </summary>
        /// <param name="pcehrAdvertised">A flag indicating that a PCEHR has been advertised</param>
        /// <param name="pcehrDisclose">A flag indicating that PCEHR data can be disclosed by another facility</param>
        /// <returns>An enumerator representing all known participation outcomes</returns>
        private ParticipationStatus GetParticipationStatus(bool? pcehrAdvertised, bool pcehrDisclose)
        {

            // Disclosure takes priority over advertisement. For example, disclosed true with
            // advertised null gives PcehrPermitsDisclose, and disclosed false with advertised null
            // gives NoPcehrFound.
            if(pcehrDisclose)
            {
                return ParticipationStatus.PcehrPermitsDisclose;
            }
            else if(pcehrAdvertised == true)
            {
                return ParticipationStatus.InformingMaterialsServed;
            }

            return ParticipationStatus.NoPcehrFound;

        }

        /// <summary>
        /// Builds the patient participation status using the patient information identified by
        /// the method parameters
        /// </summary>
        /// <param name="hospital">The hospital identifying the target HealthProviderOrganisation</param>
        /// <param name="hospitalPatient">The hospitalPatient associated with the hospital</param>
        /// <param name="hospitalCode">The hospital code</param>
        /// <param name="hospitalCodeSystem">The HospitalCodeSystem <see cref="HospitalCodeSystem"/></param>
        /// <param name="user">The user authentication details</param>
        /// <returns></returns>
        private PatientParticipationStatus GetPatientParticipationStatus(
            Hospital hospital,
            HospitalPatient hospitalPatient,
            string hospitalCode,
            string hospitalCodeSystem,
            UserDetails user)
        {
            PatientAccess patientAccess = new PatientAccess(user);
            PatientMaster patientMaster;

            // The patient master is looked up within the hospital's organisation network. Any
            // failure returns null instead of a status.
            HipsResponse response = patientAccess.PatientMasterDataAccess.Get(hospitalPatient.PatientMasterId, hospital.HealthProviderOrganisationNetworkId, out patientMaster);

            if (response.Status != HipsResponseIndicator.Success)
            {
                return null;
            }

            PatientParticipationStatus patient = new PatientParticipationStatus();            
            patient.Mrn = hospitalPatient.Mrn;           
            patient.StatePatientId = patientMaster.StatePatientId;            
            // ValidatedIhi is null when the IHI has never been validated or is empty.
            patient.ValidatedIhi = GetValidatedIhi(patientMaster, hospitalCode, hospitalCodeSystem);
            patient.HospitalCode = hospitalCode;

            HealthProviderOrganisationPatient hop;
            // The organisation-patient row is dereferenced without a null check when local
            // validation passes.
            patientAccess.HealthProviderOrganisationPatientDataAccess.Get(hospital.HpiO, hospitalPatient.PatientMasterId, out hop);

            HipsResponse localValidationResponse = new HipsResponse(HipsResponseIndicator.Success);

            patientAccess.ValidateLocalIhiInformation(patientMaster, localValidationResponse);

            // The same precedence as GetParticipationStatus applies here, checked after local IHI
            // validation.
            if (localValidationResponse.Status != HipsResponseIndicator.Success)
            {
                patient.ParticipationStatus = ParticipationStatus.UnableToDetermineInitialParticipationStatus;
            }
            else if (hop.PcehrDisclosed)
            {
                patient.ParticipationStatus = ParticipationStatus.PcehrPermitsDisclose;
            }
            else if (hop.PcehrAdvertised.HasValue && hop.PcehrAdvertised.Value)
            {
                patient.ParticipationStatus = ParticipationStatus.InformingMaterialsServed;
            }
            else
            {
                patient.ParticipationStatus = ParticipationStatus.NoPcehrFound;
            }
            return patient;
        }

        /// <summary>
        /// Builds the validated IHI portion of the patient participation status
        /// </summary>
        /// <param name="patientMaster">The patient master information from the database</param>
        /// <param name="hospitalCode">The hospital code</param>
        /// <param name="hospitalCodeSystem">The hospital code system</param>
        /// <returns>A validated IHI object</returns>
        private ValidatedIhi GetValidatedIhi(PatientMaster patientMaster, string hospitalCode, string hospitalCodeSystem)
        {
            if (patientMaster.IhiLastValidated.HasValue && !String.IsNullOrEmpty(patientMaster.Ihi))
            {
                return new ValidatedIhi(patientMaster.Ihi, (IhiStatus)patientMaster.IhiStatusId, (IhiRecordStatus)patientMaster.IhiRecordStatusId,
                    patientMaster.IhiLastValidated.Value, patientMaster.RegisteredFamilyName, patientMaster.RegisteredGivenName, patientMaster.RegisteredDateOfBirth, (SexEnumerator)patientMaster.RegisteredSexId, hospitalCode, hospitalCodeSystem);

            }

            return null;
        }
    }
}
